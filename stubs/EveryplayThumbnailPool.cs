// Stand-in for the Everyplay video-recording SDK's thumbnail pool (not the real SDK): the game only
// holds a reference to it, so it is an empty component.
using UnityEngine;

public class EveryplayThumbnailPool : MonoBehaviour
{
}
