/// <summary>
/// Base of the game's settings: keys and amounts shared across the game.
/// </summary>
public class GameSettings {
}
