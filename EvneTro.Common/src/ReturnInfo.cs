namespace EvneTro.Common
{
    /// <summary>
    /// What a Data class's Add or Amend hands back: whether it worked, why not, and the new row's id.
    /// </summary>
    public class ReturnInfo
    {
        public ReturnInfo(bool isSuccessed) : this(isSuccessed, null, null) { }

        public ReturnInfo(bool isSuccessed, string message) : this(isSuccessed, message, null) { }

        public ReturnInfo(bool isSuccessed, string message, object returnValue)
        {
            IsSuccessed = isSuccessed;
            Message = message;
            ReturnValue = returnValue;
        }

        public bool IsSuccessed { get; private set; }

        public string Message { get; private set; }

        public object ReturnValue { get; private set; }
    }
}
