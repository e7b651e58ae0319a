/*
 * Keeps ServerData entries in one static in-memory list. addServerData appends to it, and LoadData
 * returns that same list instance rather than a copy.
 */
using System.Text.Json;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using DorreTra.Utils;

namespace DorreTra
{
    public class ServerData
    {
    }

    public static class ServerLoader
    {
        /// <summary>
        /// Shared by every caller. Duplicates and nulls are appended as given.
        /// </summary>
        public static List<ServerData> result = new List<ServerData>();

        public static void addServerData(ServerData entry) 
        { 
            result.Add(entry);
        }

        public static List<ServerData> LoadData()
        {
            return result;
        }
    }
}
