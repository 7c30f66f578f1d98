/*
 * Platter outline, with Square at 0 and Round at 1.
 */
namespace PRIRONOR.Lars.Core.Data.Godot
{
    public enum PlatterShape
    {
        Square = 0,
        Round = 1
    }
}
