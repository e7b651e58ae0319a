using Xunit;

namespace DorreTra.Tests
{
    public class ServerLoaderTests
    {
        [Fact]
        public void KeepsDuplicatesAndReturnsTheLiveList()
        {
            ServerData entry = new ServerData();
            int before = ServerLoader.LoadData().Count;

            ServerLoader.addServerData(entry);
            ServerLoader.addServerData(entry);

            Assert.Equal(before + 2, ServerLoader.LoadData().Count);
            Assert.Same(ServerLoader.result, ServerLoader.LoadData());
        }
    }
}
