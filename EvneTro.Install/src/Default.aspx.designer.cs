namespace EvneTro.Install {
    
    
    public partial class Default {
    }
}
