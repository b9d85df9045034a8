/*
 * Keeps music and sound-effect volumes in step with UI sliders and toggles and stores them in
 * PlayerPrefs. Awake loads saved volumes once an earlier run has written the "Audio" flag. Every
 * Update finds the two AudioSources again by name, with different names in scene 0 than in later
 * scenes, applies the stored volumes, then reads the sliders back. Switching a toggle off zeroes
 * that volume and hides its slider; switching it on shows the slider and takes its value.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour {

    [HideInInspector]
    public AudioSource BGM;
    [HideInInspector]
    public AudioSource SFX;

    private float BGMVolumen;
    private float SFXVolumen;

    public Slider BGMSlider;
    public Slider SFXSlider;
    public Toggle ActivarBGM;
    public Toggle ActivarSFX;


    /// <summary>
    /// Assigned from Update, so it stays null until some AudioManager has run a frame.
    /// </summary>
    public static AudioManager Instance;

    void Awake()
    {
        if (PlayerPrefs.GetString("Audio") == "Si")
        {
            float VbBGM = PlayerPrefs.GetFloat("BGMVolumen");
            BGMSlider.value = VbBGM;
            BGMVolumen = VbBGM;
            float VbSFX = PlayerPrefs.GetFloat("SFXVolumen");
            SFXSlider.value = VbSFX;
            SFXVolumen = VbSFX;
        }
        else
        {
            // On the first run this stores the fields' default of 0, so both volumes start silent
            // until a slider is moved.
            PlayerPrefs.SetFloat("BGMVolumen", BGMVolumen);
            PlayerPrefs.SetFloat("SFXVolumen", SFXVolumen);
            PlayerPrefs.SetString("Audio", "Si");
            Debug.Log("No Audio");
        }
       

    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Instance ==null)
        {
            Instance = this;
        }

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex > 0)
        {
            BGM = GameObject.Find("AudioSource BGM").GetComponent<AudioSource>();
            SFX = GameObject.Find("AudioSource SFX").GetComponent<AudioSource>();
        }
        else
        {


            BGM = GameObject.Find("BGM").GetComponent<AudioSource>();
            SFX = GameObject.Find("SFX").GetComponent<AudioSource>();
        }


        if (BGM != null && SFX != null)
        {
            // These values come from the previous frame's slider reading, so a slider change
            // reaches the AudioSource one frame later.
            BGM.volume = BGMVolumen;
            SFX.volume = SFXVolumen;
            if (BGMSlider != null && ActivarBGM.isOn)
            {
                if (!BGMSlider.gameObject.activeSelf)
                {
                    BGMSlider.gameObject.SetActive(true);
                }
                BGMVolumen = BGMSlider.value;
                PlayerPrefs.SetFloat("BGMVolumen", BGMVolumen);
            }
            else if (!ActivarBGM.isOn)
            {
                // Zeroing happens only while the slider is still visible, so it runs once per
                // switch-off, not every frame.
                if (BGMSlider.gameObject.activeSelf)
                {
                    BGMVolumen = 0;
                    PlayerPrefs.SetFloat("BGMVolumen", BGMVolumen);
                    BGMSlider.gameObject.SetActive(false);
                }
               
            }

            if (SFXSlider != null && ActivarSFX.isOn)
            {

                if (!SFXSlider.gameObject.activeSelf)
                {
                    SFXSlider.gameObject.SetActive(true);
                }
                SFXVolumen = SFXSlider.value;

                PlayerPrefs.SetFloat("SFXVolumen", SFXVolumen);
            }
            else if (!ActivarSFX.isOn)
            {

                if (SFXSlider.gameObject.activeSelf)
                {
                    SFXVolumen = 0;
                    PlayerPrefs.SetFloat("SFXVolumen", SFXVolumen);
                    SFXSlider.gameObject.SetActive(false);
                }
              
            }
        }
        
    }
}
