namespace EvneTro.Install {
    
    
    public partial class Database {
    }
}
