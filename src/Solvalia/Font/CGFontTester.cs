/*
 * Memberless component listed in the menu and run in edit mode.
 */
using UnityEngine;
[AddComponentMenu("SolvaliaGames/Font/FontTester")]
[ExecuteInEditMode]
public class CGFontTester : MonoBehaviour 
{
	
}
