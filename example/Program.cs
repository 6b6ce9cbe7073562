// The start: does the Unity engine's part for the scripts of src/. It builds a small scene as a
// scene file would, sends the messages that Unity and NGUI send, invokes each action once as the
// game's triggers would, and prints what changed after each step.
using System;
using System.Linq;
using EscapeEngine;
using EscapeEngine.Minigame;
using Inventory;
using UnityEngine;

// The camera sits 10 units in front of the scene with no rotation, so the stub maps a screen point
// (x, y) to a ray from (x, y, -10) pointing along +z.
Camera camera = new GameObject("Camera").AddComponent<Camera>();
camera.transform.position = new Vector3(0, 0, -10);

// Gameplay makes each object a 2 by 2 unit square, so the box at the origin spans x -1 to 1, and
// the dial's centre at (0, 6) is the pivot for the dial touch below.
GameplayObject box = Gameplay("box", 0, 0), dial = Gameplay("dial", 0, 6), torch = Gameplay("torch", -6, -6);
GameplayObject clock = Gameplay("clock", 6, 6), key = Gameplay("key", -6, 0);
box.gameObject.AddComponent<DragComponent>();
dial.gameObject.AddComponent<RotateComponent>();
torch.gameObject.AddComponent<ParticleSystem>();
torch.gameObject.AddComponent<ParticleController>();
// Play gives the clock a single AnimationState named tick, enabled and at time 0, which the pause
// and stop steps below read back.
clock.gameObject.AddComponent<Animation>().Play("tick");
// The wall shares layer 8 with the objects Gameplay builds, so any cast whose mask holds layer 8
// meets it too.
GameObject wall = new GameObject("wall") { layer = 8 };
wall.transform.position = new Vector3(4, 0, 0);
// With scale 1 and size 2, the wall spans x 3 to 5 and y -1 to 1, which lies across the box's path
// along y 0.
wall.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);

GroupManager groups = new GameObject("Groups").AddComponent<GroupManager>();
groups.Groups.Add(new Group { Name = "shelf", Members = { dial, clock } });
Minigame puzzle = new GameObject("Puzzle").AddComponent<Minigame>();
puzzle.ID = new ObjectID { Name = "puzzle" };
puzzle.GameplayObjects.AddRange(new[] { box, dial, clock });

Inventory.Inventory inventory = new GameObject("Inventory").AddComponent<Inventory.Inventory>();
// With two slots, the inventory is full at two objects, because IsInventoryFull compares the count
// with Slots.Length.
inventory.Slots = new[] { new GameObject("Slot0").transform, new GameObject("Slot1").transform };
inventory.Slots[0].position = new Vector3(10, -5, 0);
inventory.Slots[1].position = new Vector3(11, -5, 0);
inventory.FullMentor = new GameObject("FullMentor");
// The mentor starts inactive, so reading activeSelf later tells whether anything showed it.
inventory.FullMentor.SetActive(false);
InventoryObject coin = Item("coin"), keyItem = Item("keyItem");
// NeedAnimation is false on the coin, so AddObject places it at Slots[0], (10, -5, 0), at once and
// never reads the null start position; selectWhenFinish is false, so the coin stays unselected.
inventory.AddObject(coin, null);

Console.WriteLine("Start sent to the box and the dial");
// Start is sent by hand because the stub's AddComponent sends only Awake.
box.gameObject.SendMessage("Start");
dial.gameObject.SendMessage("Start");

Console.WriteLine("Drag the box from (0, 0) towards (3, 0), into the wall at x 3 to 5");
// The press at screen (0, 0) becomes a ray from (0, 0, -10) along +z, which enters the box's
// collider at distance 9.5; the drag samples end at x 3, the wall's near face.
Touch(box, new Vector2(0, 0), new Vector2(3, 0));
Result("box at " + box.GlobalPosition);

Console.WriteLine("Rotate the dial a quarter turn anticlockwise");
// Measured from the dial's centre (0, 6), the two samples are (5, 0) and (0, 5), a 90-degree turn.
Touch(dial, new Vector2(5, 6), new Vector2(0, 11));
Result("dial rotation " + dial.Rotation);

Console.WriteLine("The torch's ParticleController woke");
// The torch has a Renderer only because the stub's ParticleSystem requires one, and that
// Renderer's sortingOrder is what gets printed.
Result("torch sorting order " + torch.renderer.sortingOrder);
ParticleSystem particles = torch.GetComponent<ParticleSystem>();
Run(new ShowParticle { ActionObject = torch });
Result("torch particles playing " + particles.isPlaying + ", count " + particles.particleCount);
Run(new HideParticle { ActionObject = torch, HideImmediatly = true });
Result("torch particles playing " + particles.isPlaying + ", count " + particles.particleCount);

Run(new HideAction { ActionObject = dial });
Result(Flags(dial));
Run(new ShowAction { IsGroupAction = true, GroupName = "shelf", LevelGroupManager = groups });
Result(Flags(dial) + "; " + Flags(clock));
Run(new HideAndDeactivateAction { ActionObject = clock });
Result(Flags(clock));
Run(new ShowAndActivateAction { IsGroupAction = true, GroupName = "shelf", LevelGroupManager = groups });
Result(Flags(dial) + "; " + Flags(clock));

Run(new HideAndDeactivateAllGameplayObjectsInMinigameAction { Minigame = puzzle });
Result(string.Join("; ", puzzle.GetGameplayObjects().Select(Flags)));
Run(new ShowAllGameplayObjectsInMinigameAction { Minigame = puzzle });
Result(string.Join("; ", puzzle.GetGameplayObjects().Select(Flags)));
Run(new HideAllGameplayObjectsInMinigameAction { Minigame = puzzle });
Result(string.Join("; ", puzzle.GetGameplayObjects().Select(Flags)));
Run(new ShowAndActivateAllGameplayObjectsInMinigameAction { Minigame = puzzle });
Result(string.Join("; ", puzzle.GetGameplayObjects().Select(Flags)));

// The stub's Animation enumerates its states, and Play("tick") created exactly one, so Single
// finds it.
AnimationState tick = clock.GetComponent<Animation>().Cast<AnimationState>().Single();
// A nonzero time shows whether pausing keeps the position; the stub's Animation.Stop sets time
// back to 0 and disables the state.
tick.time = 0.5f;
Run(new PauseResumeAnimationInMinigameAction { Minigame = puzzle });
Result("tick enabled " + tick.enabled + ", time " + tick.time);
Run(new StopAnimationInMinigameAction { Minigame = puzzle });
Result("tick enabled " + tick.enabled + ", time " + tick.time);

// The two objects go to the action as data, in this order.
Run(new ExchangePosition(), box, dial);
Result("box at " + box.GlobalPosition + ", dial at " + dial.GlobalPosition);

// The key's GameObject goes along as data; keyItem comes from Item, so it has no MoveHelper unless
// the action adds one.
Run(new RemoveObjectAndAddObjectToInventory { RemoveObject = key, AddObject = keyItem, selectWhenFinish = true }, key.gameObject);
// Each pass of the loop below stands for one frame of 0.1 seconds.
Time.deltaTime = 0.1f;
// The loop ends only once keyItem is selected, and it runs zero times if that happened at once.
// With selectWhenFinish set, Inventory selects the item when its placement finishes, and a
// MoveHelper reports that only after Update has covered its Duration, about five frames at the
// default 0.5 seconds.
for (int frame = 1; !keyItem.IsSelected; frame++) {
    keyItem.gameObject.SendMessage("Update");
    Result("frame " + frame + ": keyItem at " + keyItem.transform.position);
}
// key == null is true once the key is destroyed, because the stub's Object equality treats
// destroyed objects as null.
Result("key removed " + (key == null) + "; " + Contents());
// Coin and keyItem already fill both slots, so the inventory is full when flame arrives.
Run(new RemoveObjectAndAddObjectToInventory { RemoveObject = torch, AddObject = Item("flame") }, torch.gameObject);
Result("full mentor shown " + inventory.FullMentor.activeSelf + ", torch removed " + (torch == null));
Run(new SelectObjectInInventory { ActionObject = coin });
Result(Contents());
Run(new RemoveObjectFromInventory { ActionObject = coin });
// If the coin leaves through Inventory.RemoveObject, keyItem moves up from Slots[1] at (11, -5, 0)
// to Slots[0] at (10, -5, 0).
Result(Contents() + "; keyItem at " + keyItem.transform.position);

Run(new RemoveAction { ActionObject = clock });
Result("clock removed " + (clock == null));
// If the hide goes through IsVisible, SetActive(false) sends OnDisable to each MonoBehaviour of
// the torch, including its ParticleController.
Run(new HideAction { ActionObject = torch });
Result("torch removed by its ParticleController " + (torch == null));

Console.WriteLine("VideoAdHelper");
VideoAdHelper ads = new VideoAdHelper();
// The ?? prints the word null when GetZoneID returns null before InitVideoAd has run.
Result("zone before set-up " + (ads.GetZoneID() ?? "null"));
ads.InitVideoAd();
// The AdColony stub keeps its Configure arguments, so these fields show what InitVideoAd passed.
Result("AdColony has version " + AdColony.AppVersion + ", app " + AdColony.AppId + ", zones " + string.Join(",", AdColony.ZoneIds) + "; zone " + ads.GetZoneID());

// Scale 0.01 times collider size 200 gives a box 2 units wide and high in world space and 1 unit
// deep.
GameplayObject Gameplay(string name, float x, float y) {
    GameObject go = new GameObject(name) { layer = 8 };
    go.transform.position = new Vector3(x, y, 0);
    go.transform.localScale = new Vector3(0.01f, 0.01f, 1);
    go.AddComponent<BoxCollider>().size = new Vector3(200, 200, 1);
    GameplayObject obj = go.AddComponent<GameplayObject>();
    obj.ID = new ObjectID { Name = name };
    return obj;
}

InventoryObject Item(string name) {
    InventoryObject item = new GameObject(name).AddComponent<InventoryObject>();
    item.ID = new ObjectID { Name = name };
    return item;
}

// As NGUI delivers a touch: the press where the object is, then a drag sample at each point.
void Touch(GameplayObject target, params Vector2[] points) {
    // These statics play the part of NGUI's per-touch state and are set before the first message,
    // so every handler finds them current.
    UICamera.currentTouchID = 0;
    UICamera.currentCamera = camera;
    UICamera.lastWorldPosition = target.GlobalPosition;
    UICamera.currentTouch = new UICamera.MouseOrTouch { pos = points[0] };
    target.gameObject.SendMessage("OnPress", true);
    foreach (Vector2 point in points) {
        UICamera.currentTouch.pos = point;
        // Input.mousePosition is set as well, as a Vector3 with z 0, for code that reads the mouse
        // rather than the touch.
        Input.mousePosition = point;
        // The delta sent is always zero; the position of each sample is in currentTouch.pos and
        // Input.mousePosition.
        target.gameObject.SendMessage("OnDrag", new Vector2(0, 0));
    }
    target.gameObject.SendMessage("OnPress", false);
}

// Any data is passed on to Invoke unchanged; with none, data is an empty array.
void Run(GameplayAction action, params object[] data) {
    Console.WriteLine(action.GetType().Name);
    Result("returned " + action.Invoke(data));
}

void Result(string line) {
    Console.WriteLine("  => " + line);
}

// Visible is the GameObject's own active state and active is whether its Collider is enabled, so
// hiding and deactivating show up separately.
string Flags(GameplayObject obj) {
    return obj.ID.Name + " visible " + obj.IsVisible + ", active " + obj.IsActive;
}

string Contents() {
    return "inventory holds " + string.Join(", ", inventory.Objects.Select(o => o.ID.Name)) + ", selected " + (inventory.Selected == null ? "none" : inventory.Selected.ID.Name);
}
