namespace TalriFen
{
    /// <summary>
    /// Scale driver contract. Each method returns 0 on success and stores the outcome in
    /// ResultCode.
    /// </summary>
    public abstract class Scale:Device
    {
        /// <summary>
        ///     Get scale status. Include States, Weight, Tarage state.
        /// </summary>
        /// <param name="state">
        ///     0: (Stable + not gross) or (Pretare) or action calling tare
        ///     1: (Stable + gross)
        ///     2: Not stable
        ///     3: Item was on scale not in 10% sss
        ///     4: Item on scale in target 10% sss
        ///     5: Item on scale in underload
        /// </param>
        /// <param name="weight">current value of current weight</param>
        /// <param name="tare">current tare value</param>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract int GetStateWeightTare(out int state,out double weight,out double tare);

        public abstract int Zero();
 
        public abstract int Tare();

        public abstract int GetTare(out double tare);
    }
}
