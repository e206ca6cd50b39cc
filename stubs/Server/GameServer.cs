// Stand-in for the game servers (lobby, number game, Game7 table): it prints and keeps each request and replies nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public static class GameServer
    {
        public static readonly List<string> Sent = new List<string>();

        public static void Send(string server, int cmd, params object[] values)
        {
            string line = server + " <- 0x" + cmd.ToString("X2") + string.Concat(values.Select(v => " " + v));
            Sent.Add(line);
            Console.WriteLine(line);
        }
    }
}
