using System;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Anagram
{
    /// <summary>
    /// Builds letter orders for anagrams as permutations of the indices 0 to count-1.
    /// </summary>
    class AnagramCreator
    {
        public static int[] createNumericArray(int count)
        {
            int[] newArray = new int[count];
            for (int i = 0; i < count; i++)
            {
                newArray[i] = i;
            }

            return newArray;
        }

        /// <summary>
        /// Shuffles the given array.
        /// </summary>
        public static void shuffleArray(int[] array)
        {

            Random r = new Random();

            // Each position is swapped with itself or a later position, so every order is equally
            // likely.
            for (int i = 0; i < array.Length; i++)
            {
                // Swap each element with a random element from here to the end
                int randomPos = r.Next(i, array.Length);
                int tmp = array[i];
                array[i] = array[randomPos];
                array[randomPos] = tmp;
            }
        }

        public static int findPosition(int value, int[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == value)
                    return i;
            }

            // Returns -1 when the value is absent.
            return -1;
        }

        /// <summary>
        /// Returns a shuffled order of 0 to count-1 and then limits how far the early values sit
        /// from their own index.
        /// </summary>
        public static int[] createSmartAnagram(int count, int maxDiff)
        {
            int[] result = createNumericArray(count);
            shuffleArray(result);
            setupSmartAnagramPosition(result, maxDiff);

            return result;
        }

        /// <summary>
        /// Setups the smart anagram position.
        /// </summary>
        public static void setupSmartAnagramPosition(int[] array, int maxDiff)
        {
            int size = array.Length;

            // If everything is wrong anyway, there is nothing to do.
            if (size <= maxDiff)
                return;

            Random r = new Random();
            int[] swapPosition = new int[size];

            // For each position in array.
            for (int i = 0; i < size - maxDiff; i++)
            {
                int posOfNumberX = findPosition(i, array);

                // If first diff is toom big, we need to do something.
                if (posOfNumberX >= i + maxDiff)
                {
                    int swapPositionCount = 0;

                    // Find all swaps that can fix this.
                    for (int j = 0; j < i + maxDiff; j++)
                    {
                        // This is the last index that array[j] could move to while staying within
                        // range.
                        int diffIJ = array[j] + maxDiff - 1;
                        if (posOfNumberX <= diffIJ || array[j] > i)
                        {
                            // Old valid position.
                            swapPosition[swapPositionCount] = j;
                            swapPositionCount++;
                        }
                    }

                    // Now we have to all the valid position to swap. 
                    // Select one randomly and swap.
                    // X comes to previus valid position.
                    int toBeSwapped = swapPosition[r.Next(swapPositionCount)];
                    int tmp = array[toBeSwapped];
                    array[toBeSwapped] = array[posOfNumberX];
                    array[posOfNumberX] = tmp;
                }
            }
        }
    }
}
