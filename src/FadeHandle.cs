/*
 * Pairs a fade-out with a fade-in through FadeFunc.Instance: construction starts the fade-out, and
 * Dispose starts the fade-in with the same color and time, so a using block spans the faded part.
 */
using System;
using UnityEngine;
public class FadeHandle : IDisposable
{
    private Color _col;
    private float _time;


    /// <summary>
    /// コンストラクタ（Usingの開始時点で呼ばれる）
    /// </summary>
    /// <param name="color"></param>
    /// <param name="time"></param>
    public FadeHandle(Color color , float time) {
        _col  = color;
        _time = time;
        FadeFunc.Instance.FadeOut(color , time);
    }


    /// <summary>
    /// Usingの終わり
    /// </summary>
    public void Dispose()
    {
        FadeFunc.Instance.FadeIn(_col , _time);
    }
}
