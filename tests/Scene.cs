/*
 * Base class for the test classes. New creates GameObjects on layer 8 at a given x and y and
 * records each one. Gameplay adds a BoxCollider and a GameplayObject whose ID name matches the
 * object, and Groups registers one named group in a fresh GroupManager. xUnit disposes the test
 * class after each test, and Dispose destroys every recorded object.
 */
using System;
using System.Collections.Generic;
using EscapeEngine;
using UnityEngine;

// The stand-ins keep static state (UICamera, Input, the live objects).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    /// <summary>
    /// Builds a test's scene with the stand-ins, as a scene file would, and destroys it after.
    /// </summary>
    public abstract class Scene : IDisposable {
        private readonly List<GameObject> _objects = new List<GameObject>();

        protected GameObject New(string name, float x = 0, float y = 0) {
            GameObject go = new GameObject(name);
            // Layer 8 is the layer that blocks a drag in TouchTests.
            go.layer = 8;
            go.transform.position = new Vector3(x, y, 0);
            _objects.Add(go);
            return go;
        }

        protected GameplayObject Gameplay(string name, float x = 0, float y = 0) {
            GameObject go = New(name, x, y);
            go.AddComponent<BoxCollider>();
            GameplayObject obj = go.AddComponent<GameplayObject>();
            obj.ID = new ObjectID { Name = name };
            return obj;
        }

        protected GroupManager Groups(string name, params GameplayObject[] members) {
            GroupManager manager = New("Groups").AddComponent<GroupManager>();
            manager.Groups.Add(new Group { Name = name, Members = new List<GameplayObject>(members) });
            return manager;
        }

        public void Dispose() {
            // Components added to these objects are destroyed along with them.
            foreach (GameObject go in _objects) {
                UnityEngine.Object.Destroy(go);
            }
        }
    }
}
