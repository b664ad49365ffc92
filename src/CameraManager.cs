/*
 * Eases the camera's local position and rotation from its current pose to a chosen viewpoint over
 * TransitionTime seconds in a coroutine. It sends "CameraManagerTransitionStarted" and
 * "CameraManagerTransitionEnded" to this object's components before and after the move.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Camera manager.
/// Moves the camera smoothly between the configured viewpoints.
/// </summary>
[AddComponentMenu("Torlavan/Camera/CameraManager")]
public class CameraManager : MonoBehaviour
{
    public float TransitionTime = 1.0f;
    public List<Transform> Viewpoints = new List<Transform>();

    public void SetCamera( int cameraID )
    {
        if( cameraID >= 0 && cameraID < Viewpoints.Count )
        {
            // Stopping by name first means a new request restarts from the current mid-transition
            // pose rather than running two coroutines at once. Negative IDs are ignored without a
            // log.
            StopCoroutine( "DoTransition" );
            StartCoroutine( "DoTransition", cameraID );
        }
        else
        if( cameraID >= Viewpoints.Count )
        {
            Debug.LogError( "not that many viewpoints: " + cameraID );
        }
    }
    
    IEnumerator DoTransition( int idx )
    {
        float t = 0;
        Vector3 startPos = transform.localPosition;
        Quaternion startRotation = transform.localRotation;
        
        // Send message informing that transition is about to start
        SendMessage( "CameraManagerTransitionStarted", SendMessageOptions.DontRequireReceiver ); 
        
        while( t < 1.0f )
        {
            // With TransitionTime 1 at 50 frames per second, t grows by 0.02 per frame and
            // finishes in about 50 frames. The last step may overshoot 1, which both Slerp calls
            // clamp.
            t += Time.deltaTime / TransitionTime;

            transform.localPosition = Vector3.Slerp( startPos, 
                                                       Viewpoints[idx].transform.localPosition, t );
            transform.localRotation = Quaternion.Slerp( startRotation, 
                                                          Viewpoints[idx].transform.localRotation, t );
            yield return 0;

        }
        
        // Send message informing that transition is done
        SendMessage( "CameraManagerTransitionEnded", SendMessageOptions.DontRequireReceiver );
    }
}
