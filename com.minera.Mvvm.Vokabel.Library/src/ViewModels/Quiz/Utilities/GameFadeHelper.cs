/*
 * Gives each letter of one or more game lines a FadeRatio, which sets up a fade-in pattern chosen
 * at random on each call. The longest line is measured first. Then one of seven equally likely
 * kinds is drawn. Kinds 0 to 3 give a diagonal sweep in one of four directions. Kinds 4 and 5 give
 * a pattern measured from each line's centre. Kind 6 leaves every ratio as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities
{
    public class GameFadeHelper
    {
        public static void FadeIn(GameLine line)
        {
            FadeIn(new List<GameLine>() { line });
        }

        public static void FadeIn(IList<GameLine> lines)
        {
            // Diagonal ratios are divided by maxLength + line count, and the centre pattern by
            // half of maxLength (at least 1), so the longest line sets the scale for all of them.
            int maxLength = 0;
            for (int line = 0; line < lines.Count; line++)
            {
                maxLength = Math.Max(maxLength, lines[line].Letters.Count);
            }

            Random rnd = new Random();

            // The value is 0 to 6, so 4 in 7 calls take the diagonal branch and 2 in 7 take the
            // centre branch. The value 6 matches neither branch.
            int kind = rnd.Next(7);

            if (kind < 4)
            {
                bool firstTopDown = rnd.Next(2) != 0;
                bool firstLeftRight = rnd.Next(2) != 0;

                int sum = maxLength + lines.Count;

                for (int line = 0; line < lines.Count; line++)
                {
                    GameLine gameLine = lines[line];

                    for (int pos = 0; pos < gameLine.Letters.Count; pos++)
                    {
                        int temp = 0;

                        if (firstLeftRight)
                        {
                            temp = temp + line;
                        }
                        else
                        {
                            temp = temp + lines.Count - 1 - line;
                        }

                        if (firstTopDown)
                        {
                            temp = temp + pos;
                        }
                        else
                        {
                            temp = temp + gameLine.Letters.Count - 1 - pos;
                        }
                        
                        gameLine.Letters[pos].FadeRatio = ((double)temp) / sum;
                    }
                }
            }
            else if (kind < 6)
            {
                // A maxLength of 0 or 1 would make this 0, so it is at least 1, and one letter gets
                // a finite ratio.
                int halfMaxLength = Math.Max(maxLength / 2, 1);

                for (int line = 0; line < lines.Count; line++)
                {
                    GameLine gameLine = lines[line];

                    for (int pos = 0; pos < gameLine.Letters.Count; pos++)
                    {
                        // This is the distance from the line's middle index, using integer Count /
                        // 2. With 5 letters and maxLength 5, halfMaxLength is 2, so pos 0 gets 1.0
                        // and pos 2 gets 0. The result stays within 0 to 1, and kind 5 flips it so
                        // the middle gets the highest ratio.
                        double r = ((double)Math.Abs(pos - gameLine.Letters.Count / 2)) / halfMaxLength;

                        if (kind == 5)
                        {
                            r = 1 - r;
                        }

                        gameLine.Letters[pos].FadeRatio = r;
                    }
                }
            }
        }
    }
}
