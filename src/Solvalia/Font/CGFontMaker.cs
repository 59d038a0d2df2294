/*
 * Empty editor-run component exposed in the component menu under Font.
 */
using UnityEngine;

[AddComponentMenu("SolvaliaGames/Font/FontMaker")]
[ExecuteInEditMode]
public class CGFontMaker : MonoBehaviour 
{

}
