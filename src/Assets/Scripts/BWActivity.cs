/*
 * Sets up and runs the app's scenes. On creation it mutes audio, shows a splash scene, initializes
 * worlds, settings and scores, then builds the menu and game scenes and ties the volume to the
 * music setting. Frame and fixed-step updates go only to visible scenes, and to the splash while
 * it exists. startGame and backToMenu switch visibility between the menu and game scenes.
 */
using System.Text;
using com.dorleto.activities;
using UnityEngine;

public class BWActivity : CGMonoBehaviour
{
   /// <summary>
   /// Set in onAfterCreate so other code can reach the most recently created instance.
   /// </summary>
   public static BWActivity activity = null;


    //the scenes
    private CGSplashScene splashScene = null;
    private BWMenuScene menuScene = null;
    private BWGameScene gameScene = null;

    private BWOnSettingsChanged OnSettingsChangedListener = null;
        
    public override void onAfterCreate()
    {
        base.onAfterCreate();

        activity = this;

        // Audio stays muted until the splash back handler restores it from BWSettings.PlayMusic.
        SoundEnabled(false);

        

        GameObject layerScene = gameObject.GetObj("Layer_Scene");

        //display the splash screen while showing the ads
        splashScene = new CGSplashScene(layerScene.GetObj("splashScene"));
        splashScene.Visible = true;
        // The delegate reads menuScene when it runs, so it sees the scene assigned further down.
        splashScene.BackHandler =
            new ICGSceneOnBack(delegate(CGCustomScene _scene)
            { //when splash screen was shown, finish it
                splashScene.gameObject.Destroy();
                splashScene = null;

                //sound
                SoundEnabled(BWSettings.PlayMusic);

                menuScene.onAfterSplash();
            });


        BWWorlds.init();

        BWSettings.init();
        BWScores.init();

        menuScene = new BWMenuScene(layerScene.GetObj("menuScene"));
        menuScene.Visible = true;

        gameScene = new BWGameScene(layerScene.GetObj("gameScene"));
        gameScene.Visible = false;


        // Kept in a field so the same delegate can be unregistered on destroy.
        OnSettingsChangedListener = new BWOnSettingsChanged(delegate
                {
                    SoundEnabled(BWSettings.PlayMusic);
                });
        BWSettings.registerOnChangeListener(OnSettingsChangedListener);

        BWPlugins.registerPlugins();
    }
    
    /// <summary>
    /// Sets the global listener volume, so true gives full volume and false gives silence for all
    /// sounds.
    /// </summary>
    public void SoundEnabled(bool AValue)
    {
        if (AValue)
        {
            AudioListener.volume = 1.0f;
        }
        else
        {
            AudioListener.volume = 0.0f;
        }
    }
    


    public override void onUpdate()
    {
        base.onUpdate();

        //update only visible scenes
        if (menuScene.gameObject.isVisible())
        {
            menuScene.onUpdate();
        }

        if (gameScene.gameObject.isVisible())
        {
            gameScene.onUpdate(UnityEngine.Time.deltaTime);
        }
    }

    public override void onFixedUpdate()
    {
        base.onFixedUpdate();

        if (gameScene.gameObject.isVisible()) gameScene.onFixedUpdate(UnityEngine.Time.deltaTime);
        // splashScene is null once its back handler has destroyed it, which stops these updates.
        if (splashScene != null) splashScene.onFixedUpdate();
    }



    public static string getStr(string pConst)
    {
        return CGStringUtils.ReplaceNewLine(CGLocalizationManager.manager.GetString(pConst));

    }



    public override void OnDestroyThis()
    {
        // Unregistering stops later settings changes from calling SoundEnabled on this object.
        BWSettings.unregisterOnChangeListener(OnSettingsChangedListener);
        base.OnDestroyThis();

        gameScene.destroyScene();
    }


    public void startGame()
    {
        menuScene.Visible = false;
        gameScene.StartGame();
        gameScene.Visible = true;
    }

    public void backToMenu(bool AWorldComplete)
    {
        gameScene.Visible = false;

        menuScene.Visible = true;    
        menuScene.backToMenu(AWorldComplete);
    }


}
