/*
 * Tracks one timed count with an id: Contar runs as a Unity coroutine and adds 0.1 to TiempoActual
 * after each 0.1-second wait until it reaches TiempoTotal, while Conteo stays true.
 */
using UnityEngine;
using System.Collections;
public class Contador {
    bool mConteo;
    float mTiempoTotal;
    float mTiempoActual;
    /// <summary>
    /// Stays -1 until Contar first runs.
    /// </summary>
    int mID = -1;
    public Contador () {}
    public bool Conteo { get { return mConteo; } }
    public int ID { get { return mID; } }
    public float TiempoTotal { get { return mTiempoTotal; } }
    public float TiempoActual { get { return mTiempoActual; } }
    public IEnumerator Contar (float tiempo, int id) {
        mConteo = true;
        mID = id;
        mTiempoTotal = tiempo;
        mTiempoActual = 0.0f;
        // Durations up to 1 second, including zero or negative ones, become 1 second; 2.5 gives
        // about 25 waits.
        if ( mTiempoTotal > 1.0f ) {
            while ( mConteo && mTiempoActual < mTiempoTotal ) {
                yield return new WaitForSeconds ( 0.1f );
                mTiempoActual += 0.1f;
            }
        } else {
            mTiempoTotal = 1.0f;
            while ( mConteo && mTiempoActual < mTiempoTotal ) {
                yield return new WaitForSeconds ( 0.1f );
                mTiempoActual += 0.1f;
            }
        }
        // ID and both times keep their last values after the count ends.
        mConteo = false;
    }
}
