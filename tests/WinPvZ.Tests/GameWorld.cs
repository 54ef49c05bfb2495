using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Faster.Entity;
using Faster.GameBLL;
using GameServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinPvZ.Tests
{
    /// <summary>
    /// The stand-in game server of stubs/GameServer, started in this process on a free loopback port that the
    /// program reaches through its proxy setting, as the README starts it beside the program.
    /// </summary>
    static class GameWorld
    {
        public const string Domain = "http://s1.game.test";
        public const string Tester = "PHPSESSID=tester10001";
        public const string Friend = "PHPSESSID=friend10002";

        private static readonly Server server;

        static GameWorld()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            server = Server.Start(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "world.xml"));
        }

        public static World World { get { return server.World; } }

        /// <summary>The world as it is in world.xml.</summary>
        public static void Reset()
        {
            server.Reset();
        }

        /// <summary>An account of the world with its profile loaded, as the program holds it after adding it.</summary>
        public static UserInfo Load(string cookies = Tester)
        {
            Reset();
            UserInfo user = new UserInfo { UserDomain = Domain, Cookies = cookies };
            UserInfoHelper helper = new UserInfoHelper();
            helper.User = user;
            helper.GetUserInfo();
            return user;
        }
    }
}
