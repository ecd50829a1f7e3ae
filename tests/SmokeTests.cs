using CalsaLio.Windows;
using Xunit;

namespace Tests
{
    public class SmokeTests : EngineTest
    {
        [Fact]
        public void SceneStartsTheFramework()
        {
            StartScene();
            Assert.NotNull(Get<IWindowModel>());
        }
    }
}
