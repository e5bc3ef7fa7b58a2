/*
 * Holds one file type, mp4, which is also the default value.
 */
using UnityEngine;

public enum FirebaseStorageTypeFile
{
    mp4,
}
