/*
 * Shows a floating +N or -N effect when the user's hints-left count changes. Start records the
 * count, and each OnConfigurationChange reloads it, shifting the old value into previousConfig
 * before spawning a NumberEffect with the difference.
 */
using UnityEngine;

using pt.quartz.pieces.configurations;
using pt.quartz.pieces.users;

namespace pt.quartz.pieces.configurations {
	public class HintsChangeEffect : MonoBehaviour {
		
		private int previousConfig;
		private int atualConfig;
		public GameObject hintsChangeEffectPrefab;
		
		// Use this for initialization
		void Start () {
			LoadConfiguration();
		}

		public void OnConfigurationChange() {
			LoadConfiguration();

			// Example: 3 hints becoming 4 shows "+1"; an unchanged count spawns nothing.
			int numberHints2Show = atualConfig - previousConfig;

			if (numberHints2Show == 0)
				return;

			GameObject numberEffect = (GameObject) Instantiate(hintsChangeEffectPrefab);
			numberEffect.transform.SetParent(transform, false);

			NumberEffect noe = numberEffect.GetComponent<NumberEffect>();
			noe.Configure(numberHints2Show);

		}

		private void LoadConfiguration()
		{
			previousConfig = atualConfig;
			atualConfig = LUserLogic.GetIntConfiguration(GlobalConfiguration.ConfigurationType.HINTS_LEFT);
		}
		
	}
}
