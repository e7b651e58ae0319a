using DorreTra.Utils;
using Newtonsoft.Json;
using Xunit;

namespace DorreTra.Tests
{
    public class MessagesTests
    {
        [Fact]
        public void FramesDecodeTheirFields()
        {
            Assert.Equal("key1", ClientFrame.DecodeClientFrame("{\"PublicKey\":\"key1\",\"Unknown\":1}").PublicKey);
            Assert.Equal("yes", OpenAppFrame.DecodeClientFrame("{\"OPEN\":\"yes\"}").OPEN);

            ServerFrame server = ServerFrame.DecodeClientFrame("{\"PublicKey\":\"key2\",\"OpenIP\":\"192.0.2.1\"}");
            Assert.Equal("key2", server.PublicKey);
            Assert.Equal("192.0.2.1", server.OpenIP);

            ServerInfo info = ServerInfo.DecodeClientFrame("{\"City\":\"Oslo\",\"LoadPercent\":12.5,\"ApproximateLatitude\":59.91,\"Connections\":3}");
            Assert.Equal("Oslo", info.City);
            Assert.Equal(12.5f, info.LoadPercent);
            Assert.Equal(59.91m, info.ApproximateLatitude);
            Assert.Equal(3, info.Connections);
            Assert.Null(info.Domain);

            ServerInfoList list = ServerInfoList.DecodeClientFrame("{\"ServerInfo\":[{\"City\":\"Oslo\"},{\"City\":\"Bergen\"}]}");
            Assert.Equal(new[] { "Oslo", "Bergen" }, System.Array.ConvertAll(list.ServerList, s => s.City));
            Assert.Null(ServerInfoList.DecodeClientFrame("{\"ServerList\":[{\"City\":\"Oslo\"}]}").ServerList);

            Assert.ThrowsAny<JsonException>(() => ServerInfo.DecodeClientFrame("{\"City\":"));
        }
    }
}
