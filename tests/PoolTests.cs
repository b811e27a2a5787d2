/*
 * Checks that GameObjpool's MyDisable deactivates an object and that the next MyInstantiate hands
 * that same object back, active again, instead of the one passed in.
 */
using UnityEngine;
using Xunit;

public class PoolTests
{
    [Fact]
    public void ADisabledObjectIsHandedBackOutActive()
    {
        // The class does not derive from SceneTest, so it resets the host itself.
        Host.Reset();
        GameObject ball = new GameObject("ball");
        GameObjpool pool = GameObjpool.GetInstance();
        pool.MyDisable(ball);
        Assert.False(ball.activeSelf);

        // The pooled ball comes back, not the "other" object passed in.
        GameObject again = pool.MyInstantiate(new GameObject("other"));

        Assert.Same(ball, again);
        Assert.True(again.activeSelf);
    }
}
