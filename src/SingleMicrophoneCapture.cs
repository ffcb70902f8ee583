/*
 * Records from the default microphone, trims the clip, saves it under persistentDataPath and plays
 * it on the attached AudioSource. Public flags set by UI code drive Update each frame: RecPressed
 * starts a recording, and either StopRecPressed or the ClipLength timeout ends it. PlayPressed
 * reloads the saved WAV through LoadAndPlay. Each timeout stop also lowers the pitch a step below
 * startingPitch.
 */
using UnityEngine;
using System.Collections;

//this component is mandatory for the script to work.
//make sure you have your output group mixer set to the audio source as well.
[RequireComponent(typeof(AudioSource))]
public class SingleMicrophoneCapture : MonoBehaviour {
	//a flag to indicate that the microphone is connected
	private bool micConnected = false;
	
	//the minimum and maximum available recording frequencies
	private int minFreq, maxFreq, channels;
	
	public string NameOfAudio="_test";
	/// <summary>
	/// Length in seconds of the looping microphone buffer, and also the timeout after which Update
	/// ends the recording.
	/// </summary>
	public int ClipLength=5;
	public bool PlayPressed=false;
	public bool StopPressed=false;
	public bool RecPressed=false;
    public bool StopRecPressed = false;
    public bool DelSinglePressed=false;
	public bool DelAllPressed=false;

	//a handle to the attached AudioSource
	private AudioSource goAudioSource;
	
	public float startingPitch = 4;
	public float timeToDecrease = 5f;
	
	private float _timer;
	
	public GameObject _player;
	
	/// <summary>
	/// Waits for the WAV to load and plays it. It then counts frame time until the clip length has
	/// passed or StopPressed is seen; StopPressed is then cleared and playback stops early.
	/// </summary>
	IEnumerator LoadAndPlay(string FileToLoad)
	{
		WWW www = new WWW(FileToLoad + ".wav");
		yield return www;
		goAudioSource.clip = www.GetAudioClip(false,false, AudioType.WAV);
		
		www.Dispose();
		www = null;
		
		goAudioSource.Play();
		
		float _t=0;
		while(_t<goAudioSource.clip.length)
		{
			if(!StopPressed)
			{
				_t+=Time.deltaTime;
				yield return null;	
			}
				else
					{StopPressed=false;
					break;
				}
		}
		goAudioSource.Stop();
		yield return null;		
	}
	
	
	
	//Start is called before the first frame update
	void Start() {
		// audio is the component shortcut for this same AudioSource, so the pitch is set even when
		// no microphone is found.
		audio.pitch = startingPitch;
		
		//check if there is at least one microphone connected
		if (Microphone.devices.Length <= 0) {
			//throw a warning message at the console if now microphone was found
			Debug.LogWarning("Microphone not connected!");
		}
		else { //at least one microphone is present
			//set 'micConnected' to true
			micConnected = true;
			
			//get the default microphone recording capabilities
			Microphone.GetDeviceCaps(null, out minFreq, out maxFreq);			
			
			//according to the documentation, if minFreq and maxFreq are zero, the microphone supports any frequency...
			if (minFreq == 0 && maxFreq == 0) {
				//...meaning 44100 Hz can be used as the recording sampling rate
				maxFreq = 44100;
			}
			
			//get the attached AudioSource component
			goAudioSource = GetComponent<AudioSource>();
		}
	}
	
	public void StartRec()
	{
		RecPressed=true;
	}
	
	
	/// <summary>
	/// Only clears the request flag; a recording that is already running continues until
	/// StopRecPressed or the timeout.
	/// </summary>
	public void StopRec()
	{
		RecPressed=false;
	}
	
	// Update is called once per frame
	void Update() {
		//make sure a microphone was found in 'Start()'
		if (micConnected) {
			//if the device is not already recording, and the user pressed the "Start Recording" button..
			if (!Microphone.IsRecording(null)) {
				
				// Recording starts on the first frame after StartRec, at 22100 Hz with looping on;
				// while it runs, IsRecording is true, so this branch is skipped.
				if (RecPressed) {
					//...start recording
					goAudioSource.clip = Microphone.Start(null, true, ClipLength, 22100);
					_timer=0;
				}
				
				//if user pressed "Playback" button
				if (PlayPressed) {
					StartCoroutine(LoadAndPlay("file://"+Application.persistentDataPath+"/"+NameOfAudio));
					PlayPressed=false;
				}
			}
			else { //recording is in progress
				_timer+=Time.deltaTime;
				
				// A manual stop resets _timer, so the timeout branch below cannot also fire in the
				// same frame; this path saves the clip without playing it.
				if (StopRecPressed) {
					//...stop recording
					Microphone.End(null);
					_timer=0;
					StopRecPressed=false;
					RecPressed=false;
					goAudioSource.clip = SavWav.TrimSilence(goAudioSource.clip, 0.02f);
                    SavWav.Save(Application.persistentDataPath + "/" + NameOfAudio, goAudioSource.clip);
				}
				
				// With ClipLength 5, this fires on the first frame after five seconds of
				// recording; it requires a ColorMicro component on this object.
				if (_timer>ClipLength) {
					//...stop recording
					Microphone.End(null);
					RecPressed=false;
					
					//player use protectie
					if(_player)
						_player.SendMessage("PlayerMicro");
					else
						Debug.LogError("Dont player");
					
					Debug.LogError("*********************");
					GetComponent<ColorMicro>().ColorBtn(false);
					
					_timer=0;
					goAudioSource.clip = SavWav.TrimSilence(goAudioSource.clip, 0.02f);
					
					if(audio.pitch>0)
					{
						// At 60 fps, each timeout lowers the pitch by about 0.0167 × 4 / 5 ≈
						// 0.013, one step per stop.
						audio.pitch-=(Time.deltaTime*startingPitch)/timeToDecrease;
					}
						goAudioSource.Play();					
					SavWav.Save(Application.persistentDataPath+"/"+NameOfAudio, goAudioSource.clip);
				}
			}
		}
	}
	
	void OnGUI() {
		if (!micConnected) { //no microphone was found, give the user an error message
			GUI.contentColor = Color.red;
			GUI.Label(new Rect(Screen.width/2-100, Screen.height/2-25, 200, 50), "Microphone not connected!");
		}
	}
}
