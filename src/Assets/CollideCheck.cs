/*
 * Tracks the objects currently inside this trigger whose tag passes the filter, and raises events
 * when one enters or leaves. Destroyed objects send no exit message, so the indexer and Count
 * purge them first; the enumerator does not.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CollideCheck : MonoBehaviour, IEnumerable<GameObject> {
    public bool AnyTag;
    public string[] Tags;
    private List<GameObject> _collidedObjects = new List<GameObject>();

    public GameObject this[int index] {
        get {
            CheckArray();
            if (index < 0 || index >= _collidedObjects.Count) throw new ArgumentOutOfRangeException();
            return _collidedObjects[index];
        }
    }

    public int Count {
        get {
            CheckArray();
            return _collidedObjects.Count;
        }
    }

    public delegate void CollideD(GameObject go, CollideCheck checker);
    public event CollideD EventNewCollide;
    public event CollideD EventExitCollide;

    void OnTriggerEnter(Collider other) {
        if (CheckTag(other.tag))
            Add(other.gameObject);
    }

    void OnTriggerExit(Collider other) {
        if (CheckTag(other.tag))
            Remove(other.gameObject);
    }

    void CheckArray() {
        _collidedObjects.RemoveAll(o => o == null);
    }

    void Add(GameObject go) {

        // An object that re-enters while already listed is neither added twice nor announced
        // again.
        if (_collidedObjects.IndexOf(go) > -1) return;
        _collidedObjects.Add(go);
        if (EventNewCollide != null)
            EventNewCollide(go, this);


    }

    void Remove(GameObject go) {
        if (_collidedObjects.IndexOf(go) < 0) return;
        _collidedObjects.Remove(go);
        if (EventExitCollide != null)
            EventExitCollide(go, this);
    }

    bool CheckTag(string tag) {
        // && binds before ||. With AnyTag false, only tags in Tags are accepted; with AnyTag true,
        // every tag not in Tags is. With Tags = {"mob"}, the first accepts mobs and the second
        // accepts everything but mobs.
        return AnyTag && Array.IndexOf(Tags, tag) < 0 || !AnyTag && Array.IndexOf(Tags, tag) > -1;

    }
    public IEnumerator<GameObject> GetEnumerator() {
        return _collidedObjects.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return _collidedObjects.GetEnumerator();
    }
}
