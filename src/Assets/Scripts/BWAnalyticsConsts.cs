/// <summary>
/// Holds one static read-only string per screen. Each is a label built from slash-separated groups
/// such as Menu, Game, Editor and Modal and ends in the scene name, while SplashScene and
/// MessageScene carry no group. The labels have a space on each side of every slash, so any code
/// that compares or joins them must use them exactly as written. Because the fields are static
/// readonly rather than const, they are set when the type initializes and cannot be used as switch
/// case labels.
/// </summary>
public static class BWAnalyticsConsts
{

    public static readonly string sceneBuyGodmodeScene = "Menu / Modal / BuyGodmodeScene";
    public static readonly string sceneBuyPremiumScene = "Menu / Modal / BuyPremiumScene";
    public static readonly string sceneEditorGrid = "Game / Editor / EditorGrid";
    public static readonly string sceneEditorScene = "Game / Editor / EditorScene";
    public static readonly string sceneExitScene = "Menu / Modal / ExitScene";
    public static readonly string sceneFinishScene = "Game / Modal / FinishScene";
    public static readonly string sceneGameBoxScene = "Game / GameBoxScene";
    public static readonly string sceneGameScene = "Game / GameScene";
    public static readonly string sceneHelpScene = "Game / Modal / HelpScene";
    public static readonly string sceneHomeScene = "Menu / HomeScene";
    public static readonly string sceneHowToPlayScene = "Game / Modal / HowToPlayScene";
    public static readonly string sceneInfoScene = "Menu / Modal / InfoScene";
    public static readonly string sceneLevelsScene = "Menu / LevelsScene";
    public static readonly string sceneMenuScene = "Menu / MenuScene";
    public static readonly string sceneMessageScene = "MessageScene";
    public static readonly string scenePauseScene = "Game / Modal / PauseScene";
    public static readonly string sceneRateScene = "Menu / Modal / RateScene";
    public static readonly string sceneAdScene = "Menu / Modal / AdScene";
    public static readonly string sceneSplashScene = "SplashScene";
    public static readonly string sceneWorldsScene = "Menu / WorldsScene";
}
