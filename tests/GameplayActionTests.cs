/*
 * Exercises the gameplay actions by building objects through Scene, invoking each action and
 * checking the Unity state it leaves behind: active flags, collider flags, destroyed objects,
 * animation states, positions and particle systems. The single-object actions are tried three
 * ways. They run on one ActionObject, with nothing assigned, and on a named group held by a
 * GroupManager with IsGroupAction set. Minigame actions reach their objects through the minigame's
 * GameplayObjects list instead. Invoke returns a bool, asserted true on success and false where an
 * action refuses what it was given.
 */
using System.Linq;
using EscapeEngine;
using EscapeEngine.Minigame;
using UnityEngine;
using Xunit;

namespace Tests {
    public class GameplayActionTests : Scene {

        [Fact]
        public void ShowAndHideAnObjectOrAGroup() {
            GameplayObject a = Gameplay("a"), b = Gameplay("b");
            GroupManager groups = Groups("g", a, b);

            Assert.True(new HideAction { ActionObject = a }.Invoke());
            Assert.False(a.gameObject.activeSelf);
            Assert.True(new ShowAction { ActionObject = a }.Invoke());
            Assert.True(a.gameObject.activeSelf);
            // With no ActionObject and no group, both actions still return true.
            Assert.True(new HideAction().Invoke() && new ShowAction().Invoke());

            // Group mode looks the members up by GroupName in LevelGroupManager, so one call
            // changes both a and b.
            new HideAction { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke();
            Assert.False(a.gameObject.activeSelf || b.gameObject.activeSelf);
            new ShowAction { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke();
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf);
        }

        [Fact]
        public void ShowAndActivateOrHideAndDeactivateAnObjectOrAGroup() {
            GameplayObject a = Gameplay("a"), b = Gameplay("b");
            GroupManager groups = Groups("g", a, b);

            Assert.True(new HideAndDeactivateAction { ActionObject = a }.Invoke());
            // Deactivating also disables the BoxCollider that Gameplay put on the object, so the
            // check covers the collider as well as the active flag.
            Assert.False(a.gameObject.activeSelf || a.collider.enabled);
            Assert.True(new ShowAndActivateAction { ActionObject = a }.Invoke());
            Assert.True(a.gameObject.activeSelf && a.collider.enabled);
            Assert.True(new HideAndDeactivateAction().Invoke() && new ShowAndActivateAction().Invoke());

            new HideAndDeactivateAction { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke();
            Assert.False(a.collider.enabled || b.collider.enabled || a.gameObject.activeSelf || b.gameObject.activeSelf);
            new ShowAndActivateAction { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke();
            Assert.True(a.collider.enabled && b.collider.enabled && a.gameObject.activeSelf && b.gameObject.activeSelf);
        }

        [Fact]
        public void RemoveAnObjectOrAGroup() {
            GameplayObject a = Gameplay("a"), b = Gameplay("b"), c = Gameplay("c");

            Assert.True(new RemoveAction { ActionObject = a }.Invoke());
            // Unity's overloaded == makes a destroyed object compare equal to null, which is how
            // removal is observed here and in the later tests.
            Assert.True(a == null);
            Assert.True(new RemoveAction().Invoke());
            Assert.True(new RemoveAction { IsGroupAction = true, GroupName = "g", LevelGroupManager = Groups("g", b, c) }.Invoke());
            Assert.True(b == null && c == null);
            // Find by name confirms that the whole GameObject was destroyed, not only its
            // GameplayObject component.
            Assert.Null(GameObject.Find("b"));
        }

        [Fact]
        public void ShowHideActivateAndDeactivateEveryObjectOfAMinigame() {
            GameplayObject a = Gameplay("a"), b = Gameplay("b");
            // The minigame's ID and object list are filled directly, so the all-objects actions
            // below need no GroupManager.
            Minigame minigame = New("minigame").AddComponent<Minigame>();
            minigame.ID = new ObjectID { Name = "minigame" };
            minigame.GameplayObjects.AddRange(new[] { a, b });

            new HideAndDeactivateAllGameplayObjectsInMinigameAction { Minigame = minigame }.Invoke();
            Assert.False(a.gameObject.activeSelf || b.gameObject.activeSelf || a.collider.enabled || b.collider.enabled);
            new ShowAllGameplayObjectsInMinigameAction { Minigame = minigame }.Invoke();
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf);
            // Showing alone brings the objects back but leaves the colliders that the earlier step
            // disabled switched off; only the ShowAndActivate variant at the end restores both.
            Assert.False(a.collider.enabled || b.collider.enabled);
            new HideAllGameplayObjectsInMinigameAction { Minigame = minigame }.Invoke();
            Assert.False(a.gameObject.activeSelf || b.gameObject.activeSelf);
            Assert.True(new ShowAndActivateAllGameplayObjectsInMinigameAction { Minigame = minigame }.Invoke());
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf && a.collider.enabled && b.collider.enabled);
        }

        /// <summary>
        /// Builds a minigame with one animated and one plain object and returns the single
        /// AnimationState so tests can watch it. Single throws unless Play left exactly one state
        /// on the Animation. Time is set to 1.5 so that a rewind to 0 and a pause that keeps 1.5
        /// can be told apart.
        /// </summary>
        private AnimationState AnimatedMinigame(out Minigame minigame) {
            GameplayObject animated = Gameplay("animated");
            Animation animation = animated.gameObject.AddComponent<Animation>();
            animation.Play("spin");
            minigame = New("minigame").AddComponent<Minigame>();
            minigame.ID = new ObjectID { Name = "minigame" };
            // The still object has no Animation, so the minigame animation actions also run over
            // an object without one.
            minigame.GameplayObjects.AddRange(new[] { animated, Gameplay("still") });
            AnimationState state = animation.Cast<AnimationState>().Single();
            state.time = 1.5f;
            return state;
        }

        [Fact]
        public void StopRewindsTheAnimationsOfAMinigame() {
            Minigame minigame;
            AnimationState state = AnimatedMinigame(out minigame);

            Assert.True(new StopAnimationInMinigameAction { Minigame = minigame }.Invoke());
            Assert.False(state.enabled);
            // Stop both disables the state and rewinds its time from 1.5 to 0.
            Assert.Equal(0, state.time);
        }

        [Fact]
        public void PauseResumeFreezesTheAnimationsOfAMinigameAndASecondCallResumes() {
            Minigame minigame;
            AnimationState state = AnimatedMinigame(out minigame);
            // One instance is invoked twice: the first call freezes the state in place and the
            // second turns it back on.
            PauseResumeAnimationInMinigameAction pauseResume = new PauseResumeAnimationInMinigameAction { Minigame = minigame };

            Assert.True(pauseResume.Invoke());
            Assert.False(state.enabled);
            // Unlike Stop, pausing keeps the time at 1.5.
            Assert.Equal(1.5f, state.time);
            pauseResume.Invoke();
            Assert.True(state.enabled);
        }

        [Fact]
        public void ExchangePositionSwapsTheTwoObjectsItIsHanded() {
            GameplayObject a = Gameplay("a", 1, 2), b = Gameplay("b", 3, 4);

            // No fields are set; both objects come in as Invoke arguments, and each ends at the
            // other's old position.
            Assert.True(new ExchangePosition().Invoke(a, b));
            Assert.Equal(new Vector3(3, 4, 0), a.transform.position);
            Assert.Equal(new Vector3(1, 2, 0), b.transform.position);
        }

        [Fact]
        public void ExchangePositionPrefersItsFieldsAndRefusesAMissingOrDestroyedObject() {
            GameplayObject a = Gameplay("a", 1, 1), b = Gameplay("b", 2, 2), c = Gameplay("c", 3, 3);

            // ActionObject2 takes precedence over the second argument. As a result, a trades
            // places with b and moves to (2, 2), while c, passed as an argument, stays at (3, 3).
            Assert.True(new ExchangePosition { ActionObject2 = b }.Invoke(a, c));
            Assert.Equal(new Vector3(2, 2, 0), a.transform.position);
            Assert.Equal(new Vector3(3, 3, 0), c.transform.position);

            // A null partner, or one destroyed by Remove, makes the action return false, and a
            // stays where the first swap put it.
            Assert.False(new ExchangePosition().Invoke(a, null));
            c.Remove();
            Assert.False(new ExchangePosition().Invoke(a, c));
            Assert.Equal(new Vector3(2, 2, 0), a.transform.position);
        }

        [Fact]
        public void GroupActionsSkipADestroyedMemberAndStillReturnTrue() {
            GameplayObject gone = Gameplay("gone"), live = Gameplay("live");
            ParticleSystem particles = live.gameObject.AddComponent<ParticleSystem>();
            GroupManager groups = Groups("g", gone, live);
            // gone is destroyed after joining the group, so the group list still holds a reference
            // to a destroyed object.
            gone.Remove();

            // Each call passes an empty argument array explicitly, and each of the three group
            // actions returns true even though one member is gone.
            Assert.True(new HideAndDeactivateAction { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke(new object[0]));
            Assert.False(live.gameObject.activeSelf);
            Assert.True(new ShowParticle { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke(new object[0]));
            Assert.True(particles.isPlaying);
            Assert.True(new RemoveAction { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke(new object[0]));
            Assert.True(live == null);
        }

        [Fact]
        public void ShowParticleAndHideParticlePlayAndStopAnObjectOrAGroup() {
            GameplayObject a = Gameplay("a"), b = Gameplay("b");
            ParticleSystem pa = a.gameObject.AddComponent<ParticleSystem>(), pb = b.gameObject.AddComponent<ParticleSystem>();
            // playOnAwake starts false so that the next assertion proves ShowParticle switches it
            // on; HideParticle switches it back off.
            pa.playOnAwake = false;
            GroupManager groups = Groups("g", a, b);

            Assert.True(new ShowParticle { ActionObject = a }.Invoke());
            Assert.True(pa.isPlaying && pa.playOnAwake);
            Assert.True(new HideParticle { ActionObject = a }.Invoke());
            Assert.False(pa.isPlaying || pa.playOnAwake);
            // With nothing assigned, both particle actions still return true.
            Assert.True(new ShowParticle().Invoke() && new HideParticle().Invoke());

            new ShowParticle { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke();
            Assert.True(pa.isPlaying && pb.isPlaying);
            new HideParticle { IsGroupAction = true, GroupName = "g", LevelGroupManager = groups }.Invoke();
            Assert.False(pa.isPlaying || pb.isPlaying);
        }

        [Fact]
        public void ParticleActionsRefuseAnObjectWithoutParticlesAndOnlyHideImmediatlyClears() {
            GameplayObject plain = Gameplay("plain"), a = Gameplay("a");
            ParticleSystem particles = a.gameObject.AddComponent<ParticleSystem>();

            // An object without a ParticleSystem makes both actions return false, unlike an
            // unassigned action, which returns true.
            Assert.False(new ShowParticle { ActionObject = plain }.Invoke());
            Assert.False(new HideParticle { ActionObject = plain }.Invoke());

            new ShowParticle { ActionObject = a }.Invoke();
            new HideParticle { ActionObject = a }.Invoke();
            // A plain hide stops the system, but one emitted particle is still alive. Setting
            // HideImmediatly also clears it, dropping the count to 0.
            Assert.Equal(1, particles.particleCount);
            new HideParticle { ActionObject = a, HideImmediatly = true }.Invoke();
            Assert.Equal(0, particles.particleCount);
        }
    }
}
