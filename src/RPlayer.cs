using UnityEngine;

/// <summary>
/// Plays a main track plus up to four parallel tracks, each on its own AudioSource created in
/// Start.
/// </summary>
public class RPlayer : MonoBehaviour 
{
	AudioSource musicsource;		//reference to audio source attached to this object
	AudioSource clip1source;		//ref to clip 1 audiosource
	AudioSource clip2source;		//ref to clip 2 audiosource
	AudioSource clip3source;		//ref to clip 3 audiosource
	AudioSource clip4source;		//ref to clip 4 audiosource

	[Header("Music Clip")]
	public bool MusicPlayDefault=true;
	public bool MusicLoop=true;
	[Range(0.0f,1f)]
	public float musicvolume=1f;

	public AudioClip music;			//reference to main music clip

	[Header("Parallel Clip1")]
	public AudioClip ParallelClip1;		//reference to parrallel music track 1
	public bool clip1loop;

	[Header("Parallel Clip2")]
	public AudioClip ParallelClip2;		//reference to parrallel music track 2
	public bool clip2loop;

	[Header("Parallel Clip3")]
	public AudioClip ParallelClip3;		//reference to parrallel music track 3
	public bool clip3loop;

	[Header("Parallel Clip4")]
	public AudioClip ParallelClip4;		//reference to parrallel music track 4
	public bool clip4loop;

	/// <summary>
	/// Holds the RPlayer whose Start ran last.
	/// </summary>
	public static RPlayer Instance;

	/// <summary>
	/// Play and Stop calls made before Start runs find no AudioSource.
	/// </summary>
	void Start () 
	{
		Instance=this;
		musicsource = gameObject.AddComponent<AudioSource> ();	//creates audiosource for main music track and assigns its volume and clip
		musicsource.volume = musicvolume;
		musicsource.clip = music;
		musicsource.loop = MusicLoop;
		if (MusicPlayDefault)
			musicsource.Play();

		// A parallel source exists only when its clip is assigned, so PlayClipN and StopClipN need
		// ParallelClipN set.
		if (ParallelClip1!=null) {
			clip1source = gameObject.AddComponent<AudioSource> ();	//creates clip1 audiosouce for playing parallel track1
			clip1source.loop = clip1loop;
		}
		if (ParallelClip2!=null) {
			clip2source = gameObject.AddComponent<AudioSource> ();	//creates clip2 audiosouce for playing parallel track2
			clip2source.loop = clip2loop;
		}
		if (ParallelClip3!=null) {
			clip3source = gameObject.AddComponent<AudioSource> ();	//creates clip3 audiosouce for playing parallel track3
			clip3source.loop = clip3loop;
		}
		if (ParallelClip4!=null) {
			clip4source = gameObject.AddComponent<AudioSource> ();	//creates clip4 audiosouce for playing parallel track4
			clip4source.loop = clip4loop;
		}

	}

	public void PlayMusic()
	{
		musicsource.Play ();
	}

	public void StopMusic()
	{
		musicsource.Stop ();
	}

	public void PlayClip1()
	{
		// The clip is given to the source here at play time, not in Start.
		clip1source.clip = ParallelClip1;		//assigns clip to audiosource
		clip1source.Play ();					//play clip
	}

	public void StopClip1()
	{
		clip1source.Stop ();
	}

	public void PlayClip2()
	{
		clip2source.clip = ParallelClip2;		//assigns clip to audiosource
		clip2source.Play ();					//play clip
	}

	public void StopClip2()
	{
		clip2source.Stop ();
	}

	public void PlayClip3()
	{
		clip3source.clip = ParallelClip3;		//assigns clip to audiosource
		clip3source.Play ();					//play clip
	}

	public void StopClip3()
	{
		clip3source.Stop ();
	}

	public void PlayClip4()
	{
		clip4source.clip = ParallelClip4;		//assigns clip to audiosource
		clip4source.Play ();					//play clip
	}

	public void StopClip4()
	{
		clip4source.Stop ();
	}









}
