/*
 * Runs the scenes of a 2D tap game, where clicks on colliders start play, fire projectiles or swap
 * which objects are active. A click on the start screen activates the player and obstacle
 * generator and turns on scoring and the pause control. Platformer casts a ray downward each frame
 * to decide whether the jump control is enabled and which texture is shown. ScoreCounter raises
 * the score as trigger colliders leave it, which also speeds play and music up. SaveScore reads
 * its high score from PlayerPrefs in Start, before the first Update starts writing it back every
 * frame.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
[Serializable]
public class OnScreen_Function1 : MonoBehaviour
{
    public Transform Player;
    public Rigidbody rocketPrefab;
    public Transform barrelEnd;
    public virtual void Update()
    {
        Vector3 objScreenPoint = Camera.main.WorldToScreenPoint( transform.position );
        Vector3 dir = Input.mousePosition - objScreenPoint;
        // Both positions are in screen pixels, so the angle is measured on screen; a cursor
        // straight above the object gives dir (0, 100), and Atan2 returns 90 degrees.
        float angle = Mathf.Atan2( dir.y, dir.x ) * Mathf.Rad2Deg;
        // The player's right axis turns toward the cursor.
        Player.rotation = Quaternion.AngleAxis( angle,Vector3.forward);
    }

    public virtual void OnMouseDown()
    {
        // The projectile spawns at the barrel's pose and is pushed along the barrel's local up
        // with force 50, applied once in the default force mode.
        Rigidbody instantiatedProjectile = Instantiate( rocketPrefab,barrelEnd.position,barrelEnd.rotation );
        instantiatedProjectile.AddForce( barrelEnd.up * 50 );
    }
}
[Serializable]
public class OnStartInActive : MonoBehaviour
{
    public GameObject HighscoreSign;
}
[Serializable]
public class OnStartInActive1 : MonoBehaviour
{
    public GameObject HighscoreSign;
    public virtual void Start()
    {
        HighscoreSign.SetActive( false );
    }
}
[Serializable]
public class OnStartScene : MonoBehaviour
{
    public GameObject player;
    public GameObject FirstPlayer;
    public GameObject StartScreen;
    public GameObject ObstaclesGen;
    public GameObject MyScoreCounter;
    public GameObject pauseButton;
    public GameObject Music;
    public GameObject Instruction;
    public virtual void Update()
    {
        // While this component is enabled the pause control is switched off every frame; the click
        // below disables this component, so the enabling at its end is not undone.
        pauseButton.GetComponent<OnMousePause>().enabled = false;
    }

    public virtual void OnMouseDown()
    {
        // After the click disables this component, this guard makes any later click return at
        // once, so the start sequence runs only once.
        if (!enabled) return;
        player.SetActive( true );
        FirstPlayer.SetActive( false );
        StartScreen.SetActive( false );
        Instruction.GetComponent<Animation>().CrossFade( "FirstExit" );
        ObstaclesGen.SetActive( true );
        gameObject.GetComponent<OnStartScene>().enabled = false;
        MyScoreCounter.GetComponent<ScoreCounter>().enabled = true;
        pauseButton.GetComponent<OnMousePause>().enabled = true;
    }
}
[Serializable]
public class OnStartWaitAndPlaySound : MonoBehaviour
{
    public GameObject MusicObj;
    public virtual IEnumerator Start()
    {
        // Waits 0.3 seconds of scaled time before turning the music object on.
        yield return new WaitForSeconds( 0.3f );
        MusicObj.SetActive( true );
    }
}
[Serializable]
public class OnTriggerEnterAddScore : MonoBehaviour
{
    public GameObject DestroyedPrefab;
    public virtual void OnCollisionEnter2D( Collision2D other )
    {
        // Only objects tagged "Hitter" are replaced by the destroyed prefab at their own position
        // and rotation; any other collision is ignored.
        if ( other.gameObject.tag == "Hitter" )
        {
            GameObject.Instantiate( DestroyedPrefab, other.transform.position, other.transform.rotation );
            UnityEngine.Object.Destroy( other.gameObject );
        }
    }
}
[Serializable]
public class OnTriggerEnterRemoveScore : MonoBehaviour
{
    public GameObject DestroyedPrefab;
    public virtual void OnCollisionEnter2D( Collision2D other )
    {
        // Behaves exactly like the class above; the shown code changes no score here.
        if ( other.gameObject.tag == "Hitter" )
        {
            GameObject.Instantiate( DestroyedPrefab, other.transform.position, other.transform.rotation );
            UnityEngine.Object.Destroy( other.gameObject );
        }
    }
}
[Serializable]
public class OpenAds : MonoBehaviour
{
    public GameObject ScoreCounterObj;
    public int counter;
    public virtual IEnumerator OnCollisionStay2D( Collision2D other )
    {
        // Unity runs this message as a coroutine, so each contact frame starts a coroutine that
        // only waits two seconds and ends.
        yield return new WaitForSeconds( 2 );
    }
}
[Serializable]
public class Pitcher : MonoBehaviour
{
    public float MaxPitch = 1;
    public float MinPitch = 0.1f;
    public virtual void Start()
    {
        AudioSource audio = this.GetComponent<AudioSource>();
        audio.volume = 1;
        // The delay argument is counted in samples, so 1000 delays playback by about 0.023
        // seconds; the pitch set afterwards still applies while the clip plays.
        audio.Play( 1000 );
        audio.pitch = UnityEngine.Random.Range( MinPitch,MaxPitch );
    }
}
[Serializable]
public class Platformer : MonoBehaviour
{
    public GameObject PauseButton;
    public GameObject Button;
    public float RayDistance;
    public Vector2 RayOffset;
    public Rigidbody2D rb;
    public GameObject DestroyedPrefab;
    public AudioClip FootstepsAudio;
    public float FootstepsSpeed = 1;
    public AudioClip JumpAudio;
    public Texture[] frames;
    public Texture Jumpframe;
    public int framesPerSecond = 10;
    public virtual void Start()
    {
        rb = this.GetComponent<Rigidbody2D>();
    }

    public virtual void Update()
    {
        // The frame steps at framesPerSecond and wraps with the modulo; at 2.35 seconds, 10 fps
        // and 4 frames, 23.5 % 4 is 3.5, truncated to 3. frames must not be empty, since its
        // length is the divisor.
        int index = (int)(UnityEngine.Time.time * framesPerSecond % frames.Length);
        gameObject.GetComponent<Renderer>().material.mainTexture = frames[index];
        AudioSource aSource = this.GetComponent<AudioSource>();
        // Footsteps speed sets the pitch every frame, so it applies to both the footstep and jump
        // clips.
        aSource.pitch = FootstepsSpeed;
        var direction = Vector2.down;
        // RayOffset is local and converted to a world point, while the ray goes straight down in
        // world space for RayDistance; only the first collider hit is checked.
        var hit = UnityEngine.Physics2D.Raycast(transform.TransformPoint(RayOffset), direction, RayDistance);
        Collider2D hitColider = hit.collider;
        if (hitColider != null && hitColider.tag == "Ground")
        {
            Button.GetComponent<OnMouseDownJump>().enabled = true;
        }
        else
        {
            // Off the ground, the jump texture replaces the animation frame set above, and jumping
            // is disabled until the ray finds Ground again.
            gameObject.GetComponent<Renderer>().material.mainTexture = Jumpframe;
            Button.GetComponent<OnMouseDownJump>().enabled = false;
        }
    }

    public virtual void OnCollisionEnter2D( Collision2D collision )
    {
        if ( collision.gameObject.tag == "Ground" )
        {
            AudioSource aSource = this.GetComponent<AudioSource>();
            aSource.clip = FootstepsAudio;
            aSource.loop = true;
            aSource.Play();
        }
        // Hitting an obstacle disables pause, leaves the destroyed prefab at the player's pose and
        // removes the player.
        if ( collision.gameObject.tag == "Obstacle" )
        {
            PauseButton.GetComponent<OnMousePause>().enabled = false;
            GameObject.Instantiate( DestroyedPrefab, transform.position, transform.rotation );
            UnityEngine.Object.Destroy( gameObject );
        }
    }

    public virtual void OnCollisionExit2D( Collision2D collision )
    {
        if ( collision.gameObject.tag == "Ground" )
        {
            AudioSource aSource = this.GetComponent<AudioSource>();
            aSource.clip = JumpAudio;
            aSource.Play();
            // Loop is cleared after Play, but it still takes effect, so the jump clip plays once.
            aSource.loop = false;
        }
    }

    public virtual void OnDrawGizmos()
    {
        var direction = Vector2.down;
        Gizmos.color = Color.red;
        var to = direction * RayDistance;
        // Draws the same ray as Update in the editor, which helps tune RayOffset and RayDistance.
        Gizmos.DrawRay(transform.TransformPoint(RayOffset), to);
    }
}
[Serializable]
public class SaveScore : MonoBehaviour
{
    public GameObject ScoreCounterObj;
    public virtual void Update()
    {
        // GetFloat returns 0 when the key is missing, so a first run starts with high score 0.
        PlayerPrefs.SetFloat( "Score", ScoreCounterObj.GetComponent<ScoreCounter>().HighScore );
    }

    public virtual void Start()
    {
        ScoreCounterObj.GetComponent<ScoreCounter>().HighScore = (int)PlayerPrefs.GetFloat( "Score" );
    }
}
[Serializable]
public class ScoreCounter : MonoBehaviour
{
    public TextMesh scoreText;
    public GameObject HighScoreText;
    public GameObject NewHighScoreSign;
    public AudioClip FireClip;
    public AudioClip CoinClip;
    public GameObject GameMusicObj;
    public GameObject Speeder;
    public int score;
    public int HighScore;
    public virtual void Update()
    {
        // Nothing changes when score equals HighScore; once score passes it, the sign shows and
        // HighScore follows the score upward.
        if ( score < HighScore )
        {
            HighScoreText.GetComponent<TextMesh>().text = "HIGHSCORE : " + HighScore;
        }
        if ( score > HighScore )
        {
            NewHighScoreSign.SetActive( true );
            HighScore = score;
            HighScoreText.GetComponent<TextMesh>().text = "HIGHSCORE : " + score;
        }
    }

    public virtual void OnTriggerExit2D( Collider2D other )
    {
        // Any collider leaving the trigger counts, tagged or not; after 100 exits, NewSpeed has
        // risen by 0.1 and music pitch by 0.01.
        score++;
        scoreText.text = "SCORE:" + score;
        Speeder.GetComponent<AddSpeed>().NewSpeed += 0.001f;
        GameMusicObj.GetComponent<AudioSource>().pitch += 0.0001f;
    }

    public virtual void OnTriggerEnter2D( Collider2D other )
    {
        if ( other.gameObject.tag == "Coin" )
        {
            score += 2;
            scoreText.text = "SCORE:" + score;
            gameObject.GetComponent<AudioSource>().clip = CoinClip;
            gameObject.GetComponent<AudioSource>().Play();
            UnityEngine.Object.Destroy( other.gameObject );
        }
        if ( other.gameObject.tag == "Fire" )
        {
            // Fire can push the score below zero: 5 becomes -5.
            score -= 10;
            scoreText.text = "SCORE:" + score;
            gameObject.GetComponent<AudioSource>().clip = FireClip;
            gameObject.GetComponent<AudioSource>().Play();
            UnityEngine.Object.Destroy( other.gameObject );
        }
    }
}
[Serializable]
public class Score_Script : MonoBehaviour
{
    public GameObject scoreText;
    public GameObject HighScoreText;
    public int score;
    public int HighScore;
    public virtual void Update()
    {
        // The score text is rewritten every frame, and the high score only ever rises to match it.
        scoreText.GetComponent<TextMesh>().text = "SCORE : " + score;
        if ( score > HighScore )
        {
            HighScore = score;
            HighScoreText.GetComponent<TextMesh>().text = "HIGHSCORE : " + score;
        }
    }
}
[Serializable]
public class StartSettings : MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.Time.timeScale = 1;
        // Physics step length follows the time scale: 1 times 0.02 gives 50 fixed steps per
        // second.
        UnityEngine.Time.fixedDeltaTime = UnityEngine.Time.timeScale * 0.02f;
    }
}
[Serializable]
public class Start_Function : MonoBehaviour
{
    public GameObject[] Active;
    public GameObject[] DeActive;
    public GameObject PlayerOdj;
    public GameObject MyCamera;
    public virtual void OnMouseDown()
    {
        // Deactivation runs first, so an object listed in both arrays ends up active.
        for (int i = 0; i < DeActive.Length; i++)
        {
            DeActive[i].SetActive( false );
        }
        for (int i = 0; i < Active.Length; i++)
        {
            Active[i].SetActive( true );
        }
    }
}
[Serializable]
public class TextureOffset : MonoBehaviour
{
    public float scrollSpeed = 0.5f;
    public Renderer rend;
    public virtual void Start()
    {
        rend = this.GetComponent<Renderer>();
    }

    public virtual void Update()
    {
        // The offset grows with time without bound; at 4 seconds and speed 0.5 it is 2, which only
        // looks like scrolling if the texture repeats.
        float offset = UnityEngine.Time.time * scrollSpeed;
        rend.material.SetTextureOffset( "_MainTex", new Vector2(offset,0) );
    }
}
[Serializable]
public class TimeToZero : MonoBehaviour
{
    public GameObject RestartInstrObj;
    public GameObject StartButtonObj;
    public virtual void Start()
    {
        // The coroutine's first step waits three seconds, so both fields below are set before Wait
        // uses them.
        StartCoroutine( Wait() );
        // FindWithTag only finds active objects, so the start button, which is inactive until the
        // coroutine shows it, is looked up only when it was not assigned.
        RestartInstrObj = GameObject.FindWithTag( "InsStart" );
        if ( StartButtonObj == null ) StartButtonObj = GameObject.FindWithTag( "StartB" );
    }

    public virtual IEnumerator Wait()
    {
        yield return new WaitForSeconds( 3 );
        RestartInstrObj.SetActive( false );
        StartButtonObj.SetActive( true );
    }
}
[Serializable]
public class SliderOnCredits : MonoBehaviour
{
    public GameObject MyCamera;
    public float Max = 50;
    public virtual void Update()
    {
        // The slider value is scaled by 200 and subtracted from Max: value 0.1 gives 50 minus 20,
        // or 30, and 0.25 gives 0.
        MyCamera.GetComponent<ProtectCameraFromWallClip>().closestDistance = Max - gameObject.GetComponent<Slider>().value * 200;
    }
}
