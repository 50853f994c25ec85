/// <summary>
/// Where a box model is placed in the box view: local position, rotation (euler angles) and scale.
/// </summary>
public class PositionRotationScale<TPosition, TRotation, TScale>
{
    public TPosition position;
    public TRotation rotation;
    public TScale scale;

    /// <summary>
    /// The values are stored as given. The type parameters are unconstrained, so any type fits
    /// these fields.
    /// </summary>
    public PositionRotationScale(TPosition position, TRotation rotation, TScale scale)
    {
        this.position = position;
        this.rotation = rotation;
        this.scale = scale;
    }
}
