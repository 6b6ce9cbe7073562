/*
 * Drives DragComponent and RotateComponent through the NGUI touch flow. Press fills UICamera's
 * static current-touch fields and sends OnPress. Drag then sends OnDrag for each pointer sample
 * and also writes each point to Input.mousePosition. A camera at z = -10 sees the scene, and each
 * piece is 2 by 2 world units. The last test checks ParticleController's sorting order and whether
 * it removes its object on disable.
 */
using System.Reflection;
using EscapeEngine;
using UnityEngine;
using Xunit;

namespace Tests {
    public class TouchTests : Scene {
        private readonly Camera _camera;

        public TouchTests() {
            _camera = New("Camera", 0, 0).AddComponent<Camera>();
            _camera.transform.position = new Vector3(0, 0, -10);
        }

        private GameObject Piece<T>() where T : Component {
            GameObject go = New("piece");
            // A scale of 0.01 on a box of size 200 gives a 2 by 2 collider in world units.
            go.transform.localScale = new Vector3(0.01f, 0.01f, 1);
            go.AddComponent<BoxCollider>().size = new Vector3(200, 200, 1);
            go.AddComponent<T>();
            // Start is sent by hand before any touch arrives.
            go.SendMessage("Start");
            return go;
        }

        // As NGUI delivers a touch: the press on the piece, then a drag sample at each point.
        private void Press(GameObject go, Vector2 at) {
            UICamera.currentTouchID = 0;
            UICamera.currentCamera = _camera;
            UICamera.lastWorldPosition = go.transform.position;
            UICamera.currentTouch = new UICamera.MouseOrTouch { pos = at };
            go.SendMessage("OnPress", true);
        }

        private void Drag(GameObject go, int touchID, params Vector2[] points) {
            UICamera.currentTouchID = touchID;
            foreach (Vector2 point in points) {
                UICamera.currentTouch.pos = point;
                Input.mousePosition = point;
                // OnDrag receives a zero delta, so any movement comes from the positions written
                // above.
                go.SendMessage("OnDrag", new Vector2(0, 0));
            }
        }

        [Fact]
        public void ADragAcrossOpenSpaceFollowsThePointer() {
            GameObject piece = Piece<DragComponent>();

            Press(piece, new Vector2(0, 0));
            Drag(piece, 0, new Vector2(0, 0), new Vector2(3, 1));
            Assert.Equal(new Vector3(3, 1, 0), piece.transform.position);
        }

        [Fact]
        public void ADragStopsFlushAgainstABoxOnLayer8Only() {
            GameObject wall = New("wall", 4, 0);
            wall.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
            GameObject piece = Piece<DragComponent>();

            Press(piece, new Vector2(0, 0));
            Drag(piece, 0, new Vector2(0, 0), new Vector2(3, 0));
            // The wall spans x 3 to 5 and the piece is 1 unit wide on each side, so it stops at x
            // = 2 with its edge touching the wall.
            Assert.Equal(2, piece.transform.position.x, 4);

            wall.layer = 9;
            // On layer 9 the wall no longer blocks. The piece moves by the pointer's change since
            // the last sample, so 2 + (5 - 3) gives 4, and the unit lost against the wall is not
            // made up.
            Drag(piece, 0, new Vector2(5, 0));
            Assert.Equal(4, piece.transform.position.x, 4);
        }

        [Fact]
        public void ADragFromASecondTouchDoesNothing() {
            GameObject piece = Piece<DragComponent>();

            Press(piece, new Vector2(0, 0));
            // The press used touch 0, so samples from touch 1 leave the piece at the origin.
            Drag(piece, 1, new Vector2(0, 0), new Vector2(3, 1));
            Assert.Equal(new Vector3(0, 0, 0), piece.transform.position);
        }

        [Fact]
        public void ARotationTurnsByTheAngleSweptFromTheFirstDragSample() {
            GameObject dial = Piece<RotateComponent>();
            dial.GetComponent<GameplayObject>().Rotation = 30;

            Press(dial, new Vector2(5, 0));
            Drag(dial, 0, new Vector2(5, 0), new Vector2(0, 5));
            // The pointer sweeps from (5, 0) to (0, 5), which is 90 degrees, added to the starting
            // 30 to give 120.
            Assert.Equal(120, dial.transform.localEulerAngles.z);
        }

        [Fact]
        public void ParticleControllerSetsTheSortingOrderOnAwakeAndRemovesItsObjectWhenDisabled() {
            GameObject effect = New("effect"), kept = New("kept");
            effect.AddComponent<ParticleSystem>();
            ParticleController controller = effect.AddComponent<ParticleController>();
            kept.AddComponent<ParticleSystem>();
            kept.AddComponent<ParticleController>().removeWhenDisable = false;

            // The private currentLayer is set by reflection before Awake is sent, so the UILayer
            // choice is what produces sorting order 8.
            typeof(ParticleController).GetField("currentLayer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, ParticleController.LayerPosition.UILayer);
            effect.SendMessage("Awake");
            Assert.Equal(8, effect.GetComponent<Renderer>().sortingOrder);

            effect.SetActive(false);
            kept.SetActive(false);
            // Disabling destroys the object whose removeWhenDisable keeps its default, while kept
            // survives.
            Assert.True(effect == null);
            Assert.False(kept == null);
        }
    }
}
