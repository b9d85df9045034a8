using UnityEngine;

/// <summary>
/// On "Sound Buttons": the level's sound buttons (FXTracker) switch effects or music on and off
/// through AudioManager's toggles, which set the volumes and remember them.
/// </summary>
public class FXToggle : MonoBehaviour
{
	public void slaveClick(soundButtonType boton)
	{
		AudioManager am = AudioManager.Instance;
		switch (boton)
		{
			case soundButtonType.FX_ON:
				am.ActivarSFX.isOn = true;
				break;
			case soundButtonType.FX_OFF:
				am.ActivarSFX.isOn = false;
				break;
			case soundButtonType.MUSIC_ON:
				am.ActivarBGM.isOn = true;
				break;
			case soundButtonType.MUSIC_OFF:
				am.ActivarBGM.isOn = false;
				break;
		}
	}
}
