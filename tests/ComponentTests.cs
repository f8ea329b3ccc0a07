/*
 * Checks single components in isolation. Each test builds a GameObject, calls its handlers or
 * advances the engine clock, then asserts on the transform, rigidbody, animator parameters or
 * drawn GUI labels.
 */
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
    [Fact]
    public void CoinSpinsAboutY()
    {
        var coin = new GameObject("Coin");
        coin.AddComponent<Rotate>();
        Engine.Run(0.5f);
        // Ending near 50 degrees after 0.5 s means the coin turns about 100 degrees per second
        // around the Y axis.
        Assert.InRange(coin.transform.eulerAngles.y, 49.9f, 50.1f);
    }

    [Fact]
    public void ButtonGrowsWhilePointerIsOver()
    {
        var button = new GameObject("Button").AddComponent<ButtonAnimation>();
        button.OnButtonEnter();
        // Only x and y grow by ten percent, and z stays at 1. Exit restores the unit scale
        // exactly.
        Assert.Equal(new Vector3(1.1f, 1.1f, 1f), button.transform.localScale);
        button.OnButtonExit();
        Assert.Equal(Vector3.one, button.transform.localScale);
    }

    [Fact]
    public void StateEnterWritesRandomParameters()
    {
        var animator = new GameObject("Animated").AddComponent<Animator>();
        int random = Animator.StringToHash("Random");
        int offset = Animator.StringToHash("Offset");
        // -1 lies outside both ranges, so an unwritten parameter shows.
        animator.SetFloat(random, -1f);
        animator.SetFloat(offset, -1f);
        new StateRandom().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        // With a state length of 2, the offset is expected to lie between 0 and 2. The plain
        // random value, with default state info, stays between 0 and 1.
        new StateRandomOffset().OnStateEnter(animator, new AnimatorStateInfo { length = 2f }, 0);
        Assert.InRange(animator.GetFloat(random), 0f, 1f);
        Assert.InRange(animator.GetFloat(offset), 0f, 2f);
    }

    [Fact]
    public void HeroJumpsHighAndShortReleaseCutsJump()
    {
        var hero = new GameObject("Hero").AddComponent<Example>();
        var body = hero.GetComponent<Rigidbody2D>();
        // One step runs before the press. One step after the press the upward speed must be 20,
        // and releasing early cuts it to minJumpVelocity, which is expected to lie between 12 and
        // 12.5.
        Engine.Step(0.02f);
        hero.OnButtonDown();
        Engine.Step(0.02f);
        Assert.Equal(20f, body.velocity.y, 3);
        hero.OnButtomUp();
        Engine.Step(0.02f);
        Assert.Equal(hero.minJumpVelocity, body.velocity.y);
        Assert.InRange(hero.minJumpVelocity, 12f, 12.5f);
    }

    [Fact]
    public void ReporterDrawsLoggedMessages()
    {
        Run("wait 2");
        // After two seconds, the logged ad-load message must be among the labels drawn through
        // GUI.
        Assert.Contains("Dummy load ad with activity, param = start_app", GUI.labels);
    }
}
