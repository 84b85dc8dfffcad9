/*
 * Puts a MovementComponent on a new GameObject and runs the player loop one frame at a time. After
 * five frames the hero must be partway to a target three units along x. Once moving clears, it
 * must be at the target with exactly one path event and one move event, and with a rotation of 90.
 */
using EngineCommon.Components;
using UnityEngine;
using Xunit;

namespace Tests
{
    [Collection("PlayerLoop")]
    public class EngineCommonTests
    {
        [Fact]
        public void MovementComponentWalksToTheTargetOverFrames()
        {
            GameObject hero = new GameObject("hero");
            MovementComponent movement = hero.AddComponent<MovementComponent>();
            PlayerLoop.RunFrame();

            int pathsFound = 0, movesCompleted = 0;
            Vector3 lastCorner = Vector3.zero;
            movement.PathCompletedEvent += corners => { pathsFound++; lastCorner = corners[corners.Length - 1]; };
            movement.MoveCompletedEvent += () => movesCompleted++;

            Vector3 target = new Vector3(3f, 0f, 0f);
            movement.MoveTo(target);
            for (int frame = 0; frame < 5; ++frame)
                PlayerLoop.RunFrame();
            Assert.True(movement.moving);
            // Bounds strictly inside 0 to 3, so after five frames the hero has left the start but
            // not yet arrived.
            Assert.InRange(hero.transform.position.x, 0.1f, 2.9f);

            // Capped at 60 frames, and stops as soon as moving clears.
            for (int frame = 0; frame < 60 && movement.moving; ++frame)
                PlayerLoop.RunFrame();
            PlayerLoop.RunFrame();

            Assert.False(movement.moving);
            Assert.True(movement.IsReached(target));
            Assert.Equal(1, pathsFound);
            // The path's last corner equals the exact target.
            Assert.Equal(target, lastCorner);
            Assert.Equal(1, movesCompleted);
            Assert.Equal(90f, movement.rotation, 1);

            Object.Destroy(hero);
            // The frame lets the Destroy call take effect before the next test in the collection.
            PlayerLoop.RunFrame();
        }
    }
}
