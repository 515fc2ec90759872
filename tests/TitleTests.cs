/*
 * These tests check the title's story: it shows its first line, moves on with a mouse click, and
 * stays on its last line.
 */
using UnityEngine.UI;
using Xunit;
using static Play;

public class TitleTests {
	[Fact]
	public void StoryShowsItsFirstLineMovesOnAClickAndStaysOnItsLast() {
		Host.Start();
		var story = Get<TextController>("Canvas/Story");
		var shown = Get<Text>("Canvas/Story");
		Assert.Equal(story.scenarios[0], shown.text);
		Run("mouse");
		Assert.Equal(story.scenarios[1], shown.text);
		Run("mouse", "mouse", "mouse");
		Assert.Equal(story.scenarios[2], shown.text);
	}
}
