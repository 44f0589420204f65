using UnityEngine;

/// <summary>
/// The mission map of the weapon menu: each lock stays shown until missaoAtual reaches the number
/// of its mission (numbered as gerenciadorObjetivos.missaoDesbloqueada numbers them).
/// </summary>
[System.Serializable]
public class MapaMundi : MonoBehaviour 
{
		public GameObject[] cadeados;
		public int[] missoes;

		public void AtualizarMapaMundi (int inicio)
		{
				int missaoAtual = PlayerPrefs.GetInt ("missaoAtual", 0);
				for (int i = inicio; i < cadeados.Length; i++) {
						cadeados [i].SetActive (missaoAtual < missoes [i]);
				}
		}
}
