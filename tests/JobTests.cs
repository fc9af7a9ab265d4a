using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void playStartsEachStage ()
	{
		Play.start ("0");
		Assert.True (Play.scene._music.isPlaying);
		Assert.False (Play.platform.banner);
		Assert.Equal (GameObject.Find ("PointPlayerStart").transform.position, Play.player.transform.position);
		Assert.Equal (1, Play.ui._progressLife.value);
		Assert.Equal ("2000", Play.ui._labelBullets [0].text);
		Assert.Equal ("Third", Play.ui._labelFPS.text);
		Assert.True (Player._isFPS);
		Assert.Null (GameObject.Find ("RainPlane"));

		Play.start ("1");
		Play.run ("wait 1");
		GameObject rain = GameObject.Find ("RainPlane");
		Assert.Same (Play.player.transform, rain.transform.parent.parent);
		Assert.Equal (Time.time * 0.5f, rain.renderer.material.mainTextureOffset.x, 3);
	}
}
