/*
 * Base for objects placed on the game board: it holds type, position, sprite and bonus/damage
 * flags, builds the Unity objects from a prefab, and tracks a two-stage removal. addToScene must
 * run first, because it sets game and the child objects that showEffects, getGridPoint and the
 * position helpers use. setIsDestroying hides the object and then either spawns a destroy effect,
 * after which onUpdate sets isNeedDestroy once the particles die, or sets isNeedDestroy at once.
 * makeCopy and Assign clone an object through a SaveTo/LoadFrom round trip, so a subclass carries
 * its own data by overriding those two methods.
 */
using System;
using UnityEngine;

public class BWCustomObj
{
    /// <summary>
    /// -1 means no type; LoadFrom also falls back to -1 when the key is missing.
    /// </summary>
    private int FType = -1;
    public int Type
    {
        get
        {
            return FType;
        }
        set
        {
            FType = value;
        }
    }
	public float x;
	public float y;
    public Sprite spriteMain;
    public AudioClip sound;
    private bool isBonus = false;
    private bool isDamaged = false;

    public GameObject PrefabObj;
    public GameObject objMain;
    public GameObject objOverlay;
    public GameObject objShadow;
    /// <summary>
    /// Stays 0 until addToScene sets it to the ratio that makes the main child one cell wide.
    /// </summary>
    public float scaleObj = 0.0f;

    public string PrefabPath = string.Empty;
    public string PrefabEffectDestroyPath;
    public GameObject PrefabEffect;
    private ParticleSystem effectParticleSystem;

    public BWGameBoxScene game;

    public BWCustomObj(Sprite ASprite)
	{
        spriteMain = ASprite;
    }

    public BWCustomObj makeCopy()
    {
        // Creates an object of the same runtime type through a constructor that takes one
        // argument, passed null, so every subclass needs such a constructor; Assign then fills in
        // the sprite.
        BWCustomObj result = (BWCustomObj)Activator.CreateInstance(this.GetType(), new object[] { null });
        result.Assign(this);
        return result;
    }

    public virtual void Assign(BWCustomObj src)
    {
        spriteMain = src.spriteMain;
        sound = src.sound;
        isBonus = src.isBonus;
        isDamaged = src.isDamaged;
        PrefabPath = src.PrefabPath;
        PrefabEffectDestroyPath = src.PrefabEffectDestroyPath;

        // The JSON round trip copies type and position plus whatever a subclass writes. Position
        // comes from centerX/centerY, so copying an object that is not on the scene yields 0,0
        // rather than its x and y fields.
        JSONNode node = new JSONClass();
        src.SaveTo(node);
        LoadFrom(node);
    }
    
    bool isDestroying = false;
    public void setIsDestroying(bool isDestroying)
    {
        // Once isDestroying is set, later calls return at once, so the effect is spawned only one
        // time.
        if(this.isDestroying)
        {
            return;
        }

        this.isDestroying = isDestroying;
        hideObject();

        // Without a destroy effect the object is ready for removal now; with one, onUpdate waits
        // for the particles to finish.
        if(!showEffects())
        {
            isNeedDestroy = true;
        }
    }

    public bool getIsDestroying()
    {
        return isDestroying;
    }

    public void setVisible(bool pVisible)
    {
        if (PrefabObj != null)
        {
            PrefabObj.SetVisible(pVisible);
        }
    }

    public bool isVisible()
    {
        if(PrefabObj != null)
        {
            return PrefabObj.isVisible();
        }
        return false;
    }

    public void hideObject()
    {
        setVisible(false);
    }

    protected bool showEffects()
    {
        // Needs game set by addToScene; the effect is parented to the game object and placed at
        // the object's current center.
        if (PrefabEffectDestroyPath != string.Empty)
        {
            PrefabEffect = CGGameObjects.CreatePrefabObject(PrefabEffectDestroyPath, game.gameObject);
            PrefabEffect.SetPosition(centerX(), centerY());
            effectParticleSystem = PrefabEffect.GetComp<ParticleSystem>();
            return true;
        }
        return false;
    }

    public virtual void addToScene(BWGameBoxScene AGame)
    {
		game = AGame;

        // An object without a prefab path cannot be shown, so this throws instead of creating
        // nothing.
        if (PrefabPath == string.Empty)
        {
            throw new UnityException("Не присвоен путь к префабу у объекта");
        }

        PrefabObj = CGGameObjects.CreatePrefabObject(PrefabPath, game.gameObject);
        PrefabObj.name = this.GetType().ToString();

        objMain = PrefabObj.GetObjWithoutCheck("obj");
        if(objMain != null)
        {
	        if(spriteMain != null)
	        {
	            objMain.SetSprite(spriteMain);
	        }

            // Scales the main child so its physics width equals one cell; e.g. cell size 1 and a
            // width of 2 give 0.5. Overlay and shadow get the same factor so they keep matching
            // the main sprite.
            scaleObj = BWGameBoxScene.cellSize / objMain.BoundsPhysics().width();
	        objMain.SetPosition(x, y);
	        objMain.SetScale(scaleObj);
            
            objOverlay = PrefabObj.GetObjWithoutCheck("overlay");
            if(objOverlay != null)
            {
                objOverlay.SetScale(scaleObj);
            }

            objShadow = PrefabObj.GetObjWithoutCheck("shadow");
            if(objShadow != null)
            {
                objShadow.SetScale(scaleObj);
            }
        }
        else
        {
            // Without an obj child the whole prefab is moved to x,y and left unscaled.
            PrefabObj.SetPosition(x, y);
        }
	}

    public void SetOverlaySprite(Sprite ASprite)
    {
        if(objOverlay != null && ASprite != null)
        {
            objOverlay.SetSprite(ASprite);
        }
    }

    public void SetShadowSprite(Sprite ASprite)
    {
        if(objShadow != null && ASprite != null)
        {
            objShadow.SetSprite(ASprite);
        }
    }

    public virtual void onUpdate(float pSecondsElapsed)
    {
        if(isDestroying)
        {
            // Marks the object for removal only after its destroy effect has finished playing; an
            // object with no effect was already marked in setIsDestroying.
            if(PrefabEffect != null && !effectParticleSystem.IsAlive())
            {
                isNeedDestroy = true;
            }
        }
    }

    public BWCustomObj addCloneToScene(BWGameBoxScene game)
    {
        BWCustomObj cObj = makeCopy();
        cObj.addToScene(game);
        return cObj;
    }

    public void removeFromScene()
    {
        // PrefabObj is null afterwards, so isVisible then reports false.
        PrefabObj.Destroy();
        PrefabObj = null;

        if(PrefabEffect)
            PrefabEffect.Destroy();
    }

    public bool isNeedDestroy = false;

    private bool destroyActionExecuted = false;

    public void destroyAction()
    {
        // The flag makes onDestroyAction run at most once per object, however often this is
        // called.
        if(!destroyActionExecuted)
        {
            destroyActionExecuted = true;
            onDestroyAction();
        }
    }

    public virtual void onDestroyAction()
    {

    }

    public void setIsBonus(bool bonus)
    {
        isBonus = bonus;
    }

    public bool getIsBonus()
    {
        return isBonus;
    }

    public void setIsDamage(bool damage)
    {
        isDamaged = damage;
    }

    public bool getIsDamage()
    {
        return isDamaged;
    }

    public float distanceToObj(BWCustomObj toItem)
    {
	    // Both objects need a main child; the distance is measured between their world positions
	    // in x and y only.
	    return CGGeom.P2DDistance(objMain.transform.position.x, objMain.transform.position.y, toItem.objMain.transform.position.x, toItem.objMain.transform.position.y);
    }
    
    public void setBodyPosition(Vector2 pPosScreen)
    {
        objMain.SetPosition(pPosScreen.x, pPosScreen.y);
    }

    public Vector2 getGridPoint(float x, float y)
    {
        Vector2 result = new Vector2();

        float hCellSize = BWGameBoxScene.cellSize / 2;
        // Snaps to a grid of half cells anchored at the box's left and top; e.g. cell size 1, left
        // 0 and x 1.3 give cell (int)2.6 = 2 and x 1.0. The int cast truncates toward zero, so
        // points before the anchor snap toward it.
        int cell = (int)((x - game.boundsBox.left) / hCellSize);
        result.x = game.boundsBox.left + cell * hCellSize;
        cell = (int)((y - game.boundsBox.top) / hCellSize);
        result.y = game.boundsBox.top + cell * hCellSize;

        return result;
    }

    public virtual void SaveTo(JSONNode ANode)
    {
        // Saves the live center, not the x and y fields, so a loaded object reappears where it was
        // last shown.
        CGJSONHelper.writeInt(ANode, "type", Type);
        CGJSONHelper.writeFloat(ANode, "x", centerX());
        CGJSONHelper.writeFloat(ANode, "y", centerY());
    }
    
    public virtual void LoadFrom(JSONNode ANode)
    {
        Type = CGJSONHelper.readInt(ANode, "type", -1);
        x = CGJSONHelper.readFloat(ANode, "x");
        y = CGJSONHelper.readFloat(ANode, "y");
    }

    public float centerX()
    {
        if (objMain != null)
        {
            return objMain.transform.position.x;
        }
        if (PrefabObj != null)
        {
            return PrefabObj.transform.position.x;
        }
        return 0;
    }

    public float centerY()
    {
        if(objMain != null)
        {
            return objMain.transform.position.y;
        }
        if (PrefabObj != null)
        {
            return PrefabObj.transform.position.y;
        }
        return 0;
    }
}
