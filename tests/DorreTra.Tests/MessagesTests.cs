using DorreTra.Utils;
using Newtonsoft.Json;
using System;
using System.IO;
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
            Assert.Equal(new[] { "Oslo", "Bergen" }, Array.ConvertAll(list.ServerList, s => s.City));
            Assert.Null(ServerInfoList.DecodeClientFrame("{\"ServerList\":[{\"City\":\"Oslo\"}]}").ServerList);

            Assert.ThrowsAny<JsonException>(() => ServerInfo.DecodeClientFrame("{\"City\":"));

            // The shipped server list, with the flag that ConnectionSpecs loads for each country.
            string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
            ServerInfo[] shipped = ServerInfoList.DecodeClientFrame(File.ReadAllText(Path.Combine(resources, "servers.json"))).ServerList;
            Assert.NotEmpty(shipped);
            foreach (ServerInfo s in shipped)
            {
                Assert.True(File.Exists(Path.Combine(resources, "flag_" + s.Country.Replace(" ", "_").ToLower() + ".png")), s.Country);
            }
        }
    }
}
