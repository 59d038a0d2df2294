using UnityEngine;

/// <summary>
/// Редактируемый аттач, класс меняется из редактора
/// </summary>
[AddComponentMenu("SolvaliaGames/Assets/StringsCollector")]
[ExecuteInEditMode]
 class CGStringsCollector : MonoBehaviour 
{
	
}
