namespace EvneTro.Install {
    
    
    public partial class InstallDB {
    }
}
