using System;
using System.Collections;

namespace SymeNix.Core.Utilities
{
    public static class BitUtil
    {
        /// <summary>
        /// Sets the bit at the specified index.
        /// </summary>
        /// <param name="value">The value that contains the bit.</param>
        /// <param name="index">The index in which to set the bit.</param>
        public static void SetBit(ref int value, int index)
        {

            if (index < 0 || index >= 32)
            {
                throw new ArgumentOutOfRangeException();
            }

            value = value | (1 << index);
        }

        /// <summary>
        /// Unsets the bit at the specified index.
        /// </summary>
        /// <param name="value">The value that contains the bit.</param>
        /// <param name="index">The index in which to unset the bit.</param>
        public static void UnsetBit(ref int value, int index)
        {

            if (index < 0 || index >= 32)
            {
                throw new ArgumentOutOfRangeException();
            }

            value = value & ~(1 << index);
        }

        /// <summary>
        /// Checks if the bit is set.
        /// </summary>
        /// <param name="value">The value that contains the bit.</param>
        /// <param name="index">The index of the bit to check.</param>
        /// <returns>True, if the bit is set. Otherwise, false.</returns>
        public static bool IsBitSet(int value, int index)
        {
            if (index < 0 || index >= 32)
            {
                throw new ArgumentOutOfRangeException();
            }

            BitArray bitarray = new BitArray(new int[] { value });
            return bitarray.Get(index);
        }

        /// <summary>
        /// Set the low word to a valor
        /// </summary>
        /// <param name="value"></param>
        /// <param name="lowWord"></param>
        /// <returns></returns>
        public static int setLowWord(ref int value, int lowWord)
        {
            return value = (value & unchecked((int)0xFFFF0000)) | (lowWord & 0xFFFF);
        }

        /// <summary>
        /// Get the low word
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static int getLowWord(int value, int index)
        {
            return value & 0xFFFF;
        }
    }
}
