/*
 * Checks the scoring parts. The counter changes the score on obstacle passes, coins and fire,
 * keeps a high score in PlayerPrefs under "Score" through SaveScore, and can be reset. Also
 * covered are a coin that answers only the player, a label script, and the high-score signs.
 * Counter builds a fully wired counter, and Touching makes a tagged 2D collider to pass with
 * trigger messages.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : SceneTest
{
	static ScoreCounter Counter()
	{
		// SaveScore sits on the counter's own object and points back to it; the speeder and music
		// objects let a pass change the run's speed and pitch.
		var counter = Make<ScoreCounter>(typeof(AudioSource), typeof(SaveScore));
		counter.GetComponent<SaveScore>().ScoreCounterObj = counter.gameObject;
		counter.scoreText = Make<TextMesh>();
		counter.HighScoreText = Make<TextMesh>().gameObject;
		counter.NewHighScoreSign = Hidden("NewHighScore");
		counter.FireClip = new AudioClip { name = "fire" };
		counter.CoinClip = new AudioClip { name = "coin" };
		counter.GameMusicObj = Make<AudioSource>().gameObject;
		counter.Speeder = Make<AddSpeed>().gameObject;
		return counter;
	}

	static Collider2D Touching(string tag) => new GameObject(tag, typeof(BoxCollider2D)) { tag = tag }.GetComponent<Collider2D>();

	[Fact]
	public void PassesCoinsAndFireChangeTheScoreAndTheHighScoreFollows()
	{
		var counter = Counter();
		// A stored high score of 2 is set before the first step, which loads it.
		PlayerPrefs.SetFloat("Score", 2);
		Engine.Step();
		// Leaving an obstacle's trigger counts as a pass: score 1, speeder NewSpeed 0.001, music
		// pitch 1.0001. Entering one changes nothing, and because 1 is below 2 the high score
		// stays and the new-high sign stays hidden.
		counter.gameObject.SendMessage("OnTriggerExit2D", Touching("Obstacle"));
		Assert.Equal("SCORE:1", counter.scoreText.text);
		Assert.Equal(0.001f, counter.Speeder.GetComponent<AddSpeed>().NewSpeed);
		Assert.Equal(1.0001f, counter.GameMusicObj.GetComponent<AudioSource>().pitch);
		counter.gameObject.SendMessage("OnTriggerEnter2D", Touching("Obstacle"));
		Engine.Step();
		Assert.Equal(1, counter.score);
		Assert.Equal("HIGHSCORE : 2", counter.HighScoreText.GetComponent<TextMesh>().text);
		Assert.False(counter.NewHighScoreSign.activeSelf);

		var coin = Touching("Coin");
		// A coin adds 2 (1 → 3) and plays the coin clip; after a step the coin is destroyed and 3
		// becomes the high score, which shows the sign.
		counter.gameObject.SendMessage("OnTriggerEnter2D", coin);
		Assert.Equal("SCORE:3", counter.scoreText.text);
		Assert.Equal("coin", counter.GetComponent<AudioSource>().clip.name);
		Assert.True(counter.GetComponent<AudioSource>().isPlaying);
		Engine.Step();
		Assert.Null(GameObject.FindWithTag("Coin"));
		Assert.Equal(3, counter.HighScore);
		Assert.Equal("HIGHSCORE : 3", counter.HighScoreText.GetComponent<TextMesh>().text);
		Assert.True(counter.NewHighScoreSign.activeSelf);

		// Fire subtracts 10 (3 → -7) and is destroyed after a step, leaving the high score at 3.
		counter.gameObject.SendMessage("OnTriggerEnter2D", Touching("Fire"));
		Assert.Equal("SCORE:-7", counter.scoreText.text);
		Assert.Equal("fire", counter.GetComponent<AudioSource>().clip.name);
		Engine.Step();
		Assert.Null(GameObject.FindWithTag("Fire"));
		Assert.Equal("HIGHSCORE : 3", counter.HighScoreText.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void CoinRingsForThePlayerOnlyAndLetsGoOfItsBody()
	{
		var coin = Make<Coiner>(typeof(AudioSource), typeof(Rigidbody2D));
		coin.SoundVolume = 0.5f;
		coin.PitchMin = 0.8f;
		coin.PitchMax = 1.2f;
		var body = coin.GetComponent<Rigidbody2D>();
		body.isKinematic = true;
		var audio = coin.GetComponent<AudioSource>();

		// A trigger from anything but the player is ignored: no sound plays and the body stays
		// kinematic.
		coin.gameObject.SendMessage("OnTriggerEnter2D", Touching("Fire"));
		Engine.Run(0.2f);
		Assert.False(audio.isPlaying);
		Assert.True(body.isKinematic);

		// The player makes the coin play at SoundVolume 0.5 with a pitch in range, and the body
		// turns non-kinematic between 0.08 and 0.12 s later.
		coin.gameObject.SendMessage("OnTriggerEnter2D", Touching("Player"));
		Assert.True(audio.isPlaying);
		Assert.Equal(0.5f, audio.volume);
		Assert.InRange(audio.pitch, 0.8f, 1.2f);
		Engine.Run(0.08f);
		Assert.True(body.isKinematic);
		Engine.Run(0.04f);
		Assert.False(body.isKinematic);
	}

	[Fact]
	public void HighScoreIsKeptForTheNextSceneAndCanBeDeleted()
	{
		var counter = Counter();
		// Even with the counter disabled, HighScore 12 is written to "Score" after a step;
		// destroying the counter and stepping ends that scene.
		counter.enabled = false;
		Engine.Step();
		counter.HighScore = 12;
		Engine.Step();
		Assert.Equal(12, PlayerPrefs.GetFloat("Score"));
		Object.Destroy(counter.gameObject);
		Engine.Step();

		// A new counter with score 5 reads 12 back, because 5 is below the stored value.
		var next = Counter();
		next.score = 5;
		Engine.Step();
		Assert.Equal(12, next.HighScore);
		Assert.Equal("HIGHSCORE : 12", next.HighScoreText.GetComponent<TextMesh>().text);

		var delete = Make<OnMouseDownDeleteScore>();
		delete.ScoreCounterObj = next.gameObject;
		delete.scoreText = next.scoreText;
		delete.HighScoreText = next.HighScoreText;
		delete.ObjToActive = Hidden("Deleted");
		delete.ObjToDeActive = new GameObject("Delete");
		// Deleting sets score and high score to 0, rewrites both labels and swaps which object is
		// shown.
		Tap(delete);
		Assert.Equal(0, next.score);
		Assert.Equal(0, next.HighScore);
		Assert.Equal("SCORE:0", next.scoreText.text);
		Assert.Equal("HIGHSCORE : 0", next.HighScoreText.GetComponent<TextMesh>().text);
		Assert.True(delete.ObjToActive.activeSelf);
		Assert.False(delete.ObjToDeActive.activeSelf);
	}

	[Fact]
	public void ScoreScriptWritesItsLabelsAndFollowsAHigherScore()
	{
		// Score_Script formats its labels with spaces around the colon, unlike ScoreCounter; its
		// high score rises to 4 with the score and stays there when the score drops to 1.
		var labels = Make<Score_Script>();
		labels.scoreText = Make<TextMesh>().gameObject;
		labels.HighScoreText = Make<TextMesh>().gameObject;
		labels.HighScore = 2;
		labels.score = 4;
		Engine.Step();
		Assert.Equal("SCORE : 4", labels.scoreText.GetComponent<TextMesh>().text);
		Assert.Equal("HIGHSCORE : 4", labels.HighScoreText.GetComponent<TextMesh>().text);
		labels.score = 1;
		Engine.Step();
		Assert.Equal("SCORE : 1", labels.scoreText.GetComponent<TextMesh>().text);
		Assert.Equal(4, labels.HighScore);
		Assert.Equal("HIGHSCORE : 4", labels.HighScoreText.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void HighScoreSignBlinksAppearsLateOrStartsHidden()
	{
		// After the first step, OnStartInActive1 hides its sign. Measured from that step,
		// Flicker's sign is off at 0.3 s, on at 0.5 s and off at 1.9 and 2.9 s, while Flicker2
		// shows its hidden sign between 2.9 and 3.1 s.
		var blinking = Make<Flicker>();
		blinking.HighScoreSign = new GameObject("Blinking");
		var late = Make<Flicker2>();
		late.HighScoreSign = Hidden("Late");
		var hidden = Make<OnStartInActive1>();
		hidden.HighscoreSign = new GameObject("Hidden");
		Engine.Step();
		Assert.False(hidden.HighscoreSign.activeSelf);
		Engine.Run(0.3f);
		Assert.False(blinking.HighScoreSign.activeSelf);
		Engine.Run(0.2f);
		Assert.True(blinking.HighScoreSign.activeSelf);
		Engine.Run(1.4f);
		Assert.False(blinking.HighScoreSign.activeSelf);
		Engine.Run(1);
		Assert.False(blinking.HighScoreSign.activeSelf);
		Assert.False(late.HighScoreSign.activeSelf);
		Engine.Run(0.2f);
		Assert.True(late.HighScoreSign.activeSelf);
	}
}
