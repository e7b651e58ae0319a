/*
 * Picks a server from a list. GetClosest finds the server nearest the user's coordinates,
 * GetRandom takes a random entry, and both hand that entry's country and city to GetBestCity.
 * GetBestCity stores the city's servers in MainWindow.profile.selectedCityList, chooses by lowest
 * load, then by fewest connections within the same domain, then at random among ties. It removes
 * the pick from that list, so the list keeps the city's remaining alternatives.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreTra.Utils
{
    class ServerSelection
    {
        static Profile profile = App.GetProfile();

        public static ServerInfo GetBestCity(string Country, string City, List<ServerInfo> servers)
        {
            List<ServerInfo> cityServers = servers.Where(s => s.Country == Country && s.City == City).ToList();

            // Shares the same list as cityServers, so the removals below also change the
            // profile's list.
            MainWindow.profile.selectedCityList = cityServers;

            // With one match that server is returned and removed, which leaves selectedCityList
            // empty.
            if (cityServers.Count == 1)
            {
                ServerInfo server = cityServers[0];

                MainWindow.profile.selectedCityList.Remove(server);
                return server;
            }

            // With no match the method returns null and selectedCityList is an empty list.
            if (cityServers.Count < 1)
            {
                return null;
            }

            // The minimum is recomputed for each element, and Find returns the first server at
            // that minimum load.
            ServerInfo leastLoaded = cityServers.Find(s => s.LoadPercent == cityServers.Min(t => t.LoadPercent));
            // This filter runs over every server, not just this city. For example, with city
            // servers A (load 20) and B (load 10, domain d2), every d2 server is considered next,
            // including ones in other cities.
            List<ServerInfo> domainServers = servers.Where(s => s.Domain == leastLoaded.Domain).ToList();

            ServerInfo leastConnected = domainServers.Find(s => s.Connections == domainServers.Min(t => t.Connections));
            List<ServerInfo> tiedServers = domainServers.Where(s => s.Connections == leastConnected.Connections).ToList();

            var random = new Random();
            int index = random.Next(tiedServers.Count);


            // List.Remove does nothing if the pick is a server from another city, because it is
            // not in selectedCityList.
            MainWindow.profile.selectedCityList.Remove(tiedServers[index]);
            return tiedServers[index];
        }

        public static ServerInfo GetClosest(List<ServerInfo> servers, UserConnectionInfo userInfo)
        {
            // -1 marks that no distance is recorded yet, since real distances are never negative.
            double min = -1;
            ServerInfo closest = null;

            servers.ForEach(s =>
            {
                double distance = Distance(Convert.ToDouble(s.ApproximateLatitude), Convert.ToDouble(s.ApproximateLongitude), userInfo.lat, userInfo.lon);
                if (distance < min || min == -1)
                {
                    min = distance;
                    closest = s;
                }
            });

            // An empty list leaves closest null, so this line throws a NullReferenceException.
            return GetBestCity(closest.Country, closest.City, servers);


        }
        public static ServerInfo GetRandom(List<ServerInfo> servers)
        {

            var random = new Random();
            // Next(0, Count) yields 0 to Count-1; for an empty list it returns 0 and servers[0]
            // throws.
            int index = random.Next(0, servers.Count);
            return GetBestCity(servers[index].Country, servers[index].City, servers);
        }

        /// <summary>
        /// Uses the spherical law of cosines on coordinates in degrees.
        /// </summary>
        public static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            double rlat1 = Math.PI * lat1 / 180;
            double rlat2 = Math.PI * lat2 / 180;
            double theta = lon1 - lon2;
            double rtheta = Math.PI * theta / 180;
            double dist =
                Math.Sin(rlat1) * Math.Sin(rlat2) + Math.Cos(rlat1) *
                Math.Cos(rlat2) * Math.Cos(rtheta);
            // Rounding can push the cosine slightly above 1, which would make Acos return NaN.
            if (dist > 1)
                dist = 1;

            dist = Math.Acos(dist);
            dist = dist * 180 / Math.PI;
            // One degree of arc is 60 nautical miles, and multiplying by 1.1515 converts to
            // statute miles, so 1 degree gives about 69.09.
            dist = dist * 60 * 1.1515;

            return dist;
        }
    }
}
