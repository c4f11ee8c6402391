// Stand-in for XNA's GamerServices (Xbox Live sign-in and the marketplace), which MonoGame does not have.
// There is no store here: the game stays an unpaid trial, and only a test's own call may set IsTrialMode.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        public static bool IsTrialMode { get; set; } = true;

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace shown to player " + player + "; nothing was bought.");
        }
    }
}
