// Stand-in for Destructible 2D's fracturer base: the component the library calls to break a sprite.
using System.Collections.Generic;
using UnityEngine;

public abstract class D2D_Fracturer : MonoBehaviour
{
    // How many times the sprite is split (what each fracturer makes of it is its own).
    public int Count;

    protected int width;
    protected int height;

    protected abstract void DoFracture();

    // What the library calls to fracture a sprite of width x height pixels: returns the groups
    // that DoFracture made with D2D_SplitBuilder.CreateGroup().
    public List<D2D_SplitGroup> Fracture(int width, int height)
    {
        this.width = width;
        this.height = height;
        D2D_SplitBuilder.Begin();
        DoFracture();
        return D2D_SplitBuilder.End();
    }
}
