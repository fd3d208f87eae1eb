namespace EvneTro.Install {
    public partial class Power {
    }
}
