using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CloudClipApplication.Tests
{
    [TestClass]
    public class SmokeTests
    {
        [TestMethod]
        public void LogWritesALine()
        {
            Base.Log.WriteLine("smoke");
        }
    }
}
