/*
 * Holds a Revit family symbol with its power and length in public fields, and prints all three as
 * one semicolon-separated line.
 */
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.Extentions.Calculate.Heating
{
    //Семейство и его характеристики
    public class RadiatorSymbolInfo
    {
        public FamilySymbol symbol;
        public double Power;
        public double Length;

        public RadiatorSymbolInfo(FamilySymbol symbol, double Power, double Length)
        {
            this.symbol = symbol;
            this.Power = Power;
            this.Length = Length;
        }

        public override string ToString()
        {
            // Doubles use current-culture formatting, e.g. "symbolId=5;Power=1.5;Length=0.8".
            return "symbolId=" + symbol.Id.ToString() +
                ";Power=" + Power.ToString() +
                ";Length=" + Length.ToString();
        }
    }
}
