/// <summary>
/// Where a box model is placed in the box view: local position, rotation (euler angles) and scale.
/// </summary>
public class PosRotationScale<TPos, TRotation, TScale>
{
    public TPos pos;
    public TRotation rotation;
    public TScale scale;

    /// <summary>
    /// The values are stored as given. The type parameters are unconstrained, so any type fits
    /// here.
    /// </summary>
    public PosRotationScale(TPos pos, TRotation rotation, TScale scale)
    {
        this.pos = pos;
        this.rotation = rotation;
        this.scale = scale;
    }
}
