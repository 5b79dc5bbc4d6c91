// Stand-in for Google Play Games plugin (GooglePlayGames): the platform object over UnityEngine.Social's local user.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static bool Activated { get; private set; }

        public static PlayGamesPlatform Activate()
        {
            Activated = true;
            Console.WriteLine("[PlayGames] Activate");
            return Instance;
        }

        public bool IsAuthenticated() => Social.localUser.authenticated;
        public void SignOut()
        {
            Console.WriteLine("[PlayGames] SignOut");
            Social.SignOut();
        }

    }
}
