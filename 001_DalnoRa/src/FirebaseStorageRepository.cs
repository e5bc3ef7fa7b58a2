/*
 * Holds one storage repository value, which is also its default.
 */
using UnityEngine;

public enum FirebaseStorageRepository
{
    VideoLevelPlay,

}
