/*
 * Builds a server TCP endpoint with just its port number set.
 */
namespace CoreFrameworkLibrary.Networking {
    public static class NetworkEndPoints {
        public static ServerTCPEndPoint NewTcpListener(int PortNo) {
            ServerTCPEndPoint t = new ServerTCPEndPoint();
            t.PortNo = PortNo;
            return t;
        }
    }
}
