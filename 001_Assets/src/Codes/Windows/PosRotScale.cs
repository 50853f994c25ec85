/// <summary>
/// Where a box model is placed in the box view: local position, rotation (euler angles) and scale.
/// </summary>
public class PosRotScale<TPos, TRot, TScale>
{
    public TPos pos;
    public TRot rot;
    public TScale scale;

    /// <summary>
    /// The values are stored as given. The type parameters are unconstrained, so any type fits.
    /// </summary>
    public PosRotScale(TPos pos, TRot rot, TScale scale)
    {
        this.pos = pos;
        this.rot = rot;
        this.scale = scale;
    }
}
