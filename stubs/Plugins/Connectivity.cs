// Stand-in for the Connectivity plugin (Plugin.Connectivity): the phone's network state, on unless the
// screen's "offline" command or a test turns it off.
namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }

    public class ConnectivityImplementation
    {
        public bool IsConnected { get; set; } = true;
    }
}
