using UnityEngine;

/// <summary>
/// Редактируемый аттач, класс меняется из редактора
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("SolvaliaGames/Assets/AssetsCollector")]
 class CGAssetsCollector : MonoBehaviour {

}
