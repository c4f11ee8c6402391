/*
 * Declares the enumerations shared across the game for sides and eggs, colour choices, menu and
 * game states, transitions, pause choices, sounds, controller status, abilities and effects.
 */
namespace extreamTTT
{
	public enum Gender { X, O, x_egg, o_egg, neather }
	public enum ColorColum { Pink, red, orange, yellow, Green, aqua, Blue, LightSalmon}
	public enum Colums { controlerStatus, X_or_O, color, speed, hatchTime, ageTime, babeys};
	public enum winningImage { X, O, tie };
	public enum GameState { NA, loadSaves, exit, splashScreen, mainMenu, campainMenu, campaignMapMenu, versisMenu, colorMenu, mapMenu, soundMenu, positonMenu, playingCampaign, playingMulti, pause, endGame, scorePage, winnerScreen, options, pressAtoStart }
	public enum TransitionState { fadeingIn, fadeingOut, notTransistioning }
	public enum ObjectStatus { Active, Dying, Dead }
	public enum PausedMenu { contin, options, toMenue }
	public enum SoundType { voices, piano, drums }
    public enum Team { X, O}
    /// <summary>
    /// The explicit int base leaves the values unchanged: turbo is 0 through ageingSpeed at 3, so
    /// casts to int follow declaration order.
    /// </summary>
    public enum AbilityType : int { turbo, literAmount, eggHardness, ageingSpeed }
    public enum StatusColum { disconected, pressStart, inGame, ready }
    public enum XO_EffectsType { love, fight, eggSmash, bully, hatchEgg, bounce, scoreBigXO }
}
