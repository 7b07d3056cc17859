// Stand-in for the Unity player: it opens the start scene, whose one object, named AppStart,
// holds the AppStart component, then runs the host's frames and events (UnityEngine.Host).
using com.game.start;
using UnityEngine;

Host.Run(() => new GameObject("AppStart").AddComponent<AppStart>());
