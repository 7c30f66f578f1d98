/*
 * Pairs an integer language code with a display name; ToString returns only Name, so formatting
 * the pair shows just the name.
 */
namespace PRIRONOR.DevicePackage.DataTypes
{
    public struct LanguageNameCodePair
    {
        public LanguageNameCodePair(int code, string name)
        {
            Code = code;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        #region Properties

        public int Code;

        public string Name;

        #endregion
    }
}
