/*
 * Drives three small components through simulated frames and checks what each one changes: a hint
 * text's alpha and lifetime, the local positions of two wing transforms, and an animator's Action
 * parameter.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : SceneTest
{
    [Fact]
    public void RollHintTextFadesAfterItsCountdownThenRemovesItsObject()
    {
        Text text = Make<Text>("Roll Hint");
        text.gameObject.AddComponent<RollHintText>();

        // Each frame is 0.02 s. Alpha is still full at 4.8 s, the fade has begun by 5.6 s, and by
        // 8 s the object is destroyed, so the Text converts to false.
        Frames(240);
        Assert.Equal(1f, text.color.a);
        Frames(40);
        Assert.True(text.color.a < 1f);
        Assert.True(text);
        Frames(120);
        Assert.False(text);
    }

    [Fact]
    public void WingPutsItsWingsAtTheirOffsets()
    {
        Wing wing = Make<Wing>("Wings");
        wing.leftWing = new GameObject("Left").transform;
        wing.rightWing = new GameObject("Right").transform;
        wing.leftWing.localPosition = new Vector3(2f, 1f, 0f);

        Frames(1);
        Assert.Equal(new Vector3(-0.3f, 0f, 0f), wing.leftWing.localPosition);
        Assert.Equal(new Vector3(0.3f, 0f, 0f), wing.rightWing.localPosition);
    }

    [Fact]
    public void PlayAnimationSetsTheAnimatorsAction()
    {
        Animator animator = Make<Animator>("Dancer");
        animator.gameObject.AddComponent<PlayAnimation>().index = 3;

        Frames(1);
        Assert.Equal(3, animator.GetInteger("Action"));
    }
}
