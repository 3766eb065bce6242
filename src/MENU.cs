/// <summary>
/// Screens and phases that MenuScript steps through, from main menu through countdown to results.
/// </summary>
public enum MENU {MAIN, GAME, HELP, CREDITS, READY, GO, P1WIN, P1PERFECT, P2WIN, P2PERFECT};
