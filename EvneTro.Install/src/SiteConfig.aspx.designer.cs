namespace EvneTro.Install {
    
    
    public partial class SiteConfig {
    }
}
