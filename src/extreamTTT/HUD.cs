/*
 * Declares a class with no state whose constructor does nothing.
 */
namespace extreamTTT
{
    class HUD
    {
        public HUD()
        {

        }
    }
}
