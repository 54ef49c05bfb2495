/*
 * Calls the game helpers directly, without RunHelper, and checks what the world holds for Tester
 * as it is read back. The cases are the loaded profile, a login with an unknown cookie, the
 * warehouse's plants and tools, and watering the garden.
 */
using System.Linq;
using Faster.Entity;
using Faster.GameBLL;
using Xunit;

namespace WinPvZ.Tests
{
    public class ServerTests
    {
        [Fact]
        public void KnownCookieLoadsTheProfile()
        {
            UserInfo user = GameWorld.Load();
            Assert.True(user.UpdateUserInfoSuccess);
            Assert.Equal("Tester(35)", user.ToString());
            Assert.Equal(5000, user.Money);
            // Friends come back in this order: 10002, then 10003.
            Assert.Equal(new long[] { 10002, 10003 }, user.Friends.Select(f => f.FriendID));
        }

        [Fact]
        public void UnknownCookieIsALoginTimeOut()
        {
            UserInfo user = GameWorld.Load("PHPSESSID=nobody");
            Assert.True(user.IsLoginTimeOut);
            Assert.False(user.UpdateUserInfoSuccess);
            // A timed-out load leaves UserID at 0.
            Assert.Equal(0, user.UserID);
        }

        [Fact]
        public void WarehouseLoadsPlantsAndTools()
        {
            UserInfo user = GameWorld.Load();
            PlantHelper helper = new PlantHelper();
            helper.User = user;
            Assert.True(helper.GetAllPlant());
            Assert.Equal(7, user.Plants.Count);
            Assert.Equal("豌豆射手", user.GetPlantInfo(501).PlantName);
            // The warehouse records plant 501 as staying in 10002's garden.
            Assert.Equal(10002, user.GetPlantInfo(501).StayAt);
            Assert.Equal(new[] { 503, 504 }, user.ChallengePlants.Select(p => p.PlantID));
            Assert.Equal(100, user.GetGiftCertificatesNumber());
        }

        [Fact]
        public void WateringIsReadBackInTheGarden()
        {
            UserInfo user = GameWorld.Load();
            UserInfoHelper helper = new UserInfoHelper();
            helper.User = user;
            Assert.True(helper.GetGardenInfo(user.UserID).CanWarting);
            ExecuteResult result = helper.Watering(user.UserID);
            Assert.True(result.IsSuccess);
            Assert.Equal(2, result.Experience);
            // After one watering the garden no longer offers watering, and a second attempt fails.
            Assert.False(helper.GetGardenInfo(user.UserID).CanWarting);
            Assert.False(helper.Watering(user.UserID).IsSuccess);
        }
    }
}
