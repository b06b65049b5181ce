namespace DocumentComparison {
    public partial class App : System.Windows.Application {
    }
}
