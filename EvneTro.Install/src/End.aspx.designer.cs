namespace EvneTro.Install {
    
    
    public partial class End {
    }
}
