/*
 * Before each cull, rebuilds the camera's projection so that its near clip plane becomes a
 * horizontal plane with normal -Vector3.up through the plane transform's position. The plane is
 * expressed in camera space and then folded into the projection by CalculateObliqueMatrix.
 */
using System;
using UnityEngine;

[Serializable]
public class ObliqueNear : MonoBehaviour
{
    public Transform plane;

    public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
    {
        // Maps the clip-space corner picked by the signs of the plane's x and y back into camera
        // space.
        Vector4 corner = projection.inverse * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1.0f, 1.0f);
        Vector4 scaledPlane = clipPlane * (2.0f / Vector4.Dot(clipPlane, corner));
        // Indices 2, 6, 10 and 14 form the third row of the column-major matrix, and 3, 7, 11 and
        // 15 form the fourth row. Setting the third row to the scaled plane minus the fourth row
        // makes the near plane equal the clip plane.
        projection[2] = scaledPlane.x - projection[3];
        projection[6] = scaledPlane.y - projection[7];
        projection[10] = scaledPlane.z - projection[11];
        projection[14] = scaledPlane.w - projection[15];
        return projection;
    }

    public virtual void OnPreCull()
    {
        Matrix4x4 projectionMatrix = GetComponent<Camera>().projectionMatrix;
        Matrix4x4 worldToCameraMatrix = GetComponent<Camera>().worldToCameraMatrix;
        Vector3 planePosition = worldToCameraMatrix.MultiplyPoint(this.plane.position);
        Vector3 planeNormal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
        planeNormal.Normalize();
        Vector4 clipPlane = planeNormal;
        // Setting w to minus the normal dotted with the point makes the plane equation zero at the
        // plane's camera-space position.
        clipPlane.w = -Vector3.Dot(planeNormal, planePosition);
        GetComponent<Camera>().projectionMatrix = this.CalculateObliqueMatrix(projectionMatrix, clipPlane);
    }

    public virtual void Main()
    {
    }
}
