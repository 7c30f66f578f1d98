/*
 * Four platter shapes, implicitly 0 to 3; Round is 1, as in the Godot PlatterShape.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum PlatterShape
    {
        Rectangular,
        Round,
        Long,
        Triangular
    }
}
