/*
 * MSTest fixture that, before each test, touches the cache data folder, calls A() on a new
 * SessionInfo and builds a CacheService for the user from CreateUser. After each test it calls a()
 * on that user when one exists.
 */
using OffieService;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace LocalStorage
{
    [TestClass]
    class StorageTests
    {
        /* The user for unit test */
        public const string TestAccountEmail = "tester@mail.example";

        ICacheService mCache;
        a.IUserSession mUser;

        public StorageTests() { }

        /// <summary>
        /// Returns null, so mCache is built with a null user and Cleanup skips its call.
        /// </summary>
        private static a.IUserSession CreateUser()
        {
            return null;
        }

        [TestInitialize()]
        public void Initialize()
        {
            mUser = CreateUser();
            // Called for its side effect of creating the data folder, under the "default" name
            // because no session is applied.
            CacheStore.GetInstance().GetDataFolder();
            SessionInfo netcfg = new SessionInfo();
            netcfg.A();

            mCache = new CacheService(mUser);
        }

        [TestCleanup()]
        public void Cleanup()
        {
            if (mUser != null)
            {
                mUser.a();
            }
        }

        [TestMethod]
        public void TestPlaceholder()
        {
        }

        [TestMethod]
        public void TestZeroIndex()
        {
            mCache.GetEntriesPage(0);
        }
    }
}
