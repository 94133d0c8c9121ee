/*
 * Formats a phone number as (123) 456-7890 while it is typed, inserting the bracket, space and
 * dash itself as digits arrive. Each call walks index i from 0 up to the current text length, read
 * once so appending inside the loop does not extend it. Every case passed overwrites the caret
 * position, and only the case equal to the length appends the new digit with any separator, so the
 * caret ends where that case puts it. Non-digits yield character 0, while digits are both appended
 * and returned.
 */
using UnityEngine;


namespace TMPro
{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        /// <summary>
        /// Custom text input validation function for phone numbers.
        /// Expected phone number could be (123) - 456 - 7890
        /// When typing the phone number in, the formatting should automatically
        /// show up as you type.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <param name="pos">Position.</param>
        /// <param name="ch">Ch.</param>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Logs on every keystroke, digit or not.
            Debug.Log("Trying to validate...");
            // only match numbers
            if (ch >= '0' && ch <= '9')
            {
                // go through each character of the existing text 
                // while going through each character, also determine where the 
                // carret should be
                for (int i = 0, n = text.Length; i < n + 1; i++)
                {
                    /*
					 * basically, there is a pre-defined area for each number in phone number
                     * So 
                     * 
                     * *--- --- ----
                     * 
                     * means 0 (where ) being the position of the character string
                     * and '*' being where the carret SHOULD be IF we need to append more characters
                     * and '-' being buffer places
                     * 
                     */
                    switch (i)
                    {
                        // char 0 
                        case 0:
                            // ( <- automatically append
                            if (i == n)
                            {
                                // Empty text: the opening bracket and the digit go in together, so
                                // typing 5 gives "(5" with the caret at 2.
                                text += "(" + ch;
                            }
                            // put the caret after it
                            pos = 2;
                            break;
                        // char 1
                        case 1:
                            // ( 
                            if (i == n)
                            {
                                // Reached when the text is a single character such as a lone
                                // bracket; the digit is added with no separator.
                                text += ch;
                            }
                            // put caret after
                            pos = 2;
                            break;
                        // char 2
                        // same as char 1 
                        case 2:
                            if (i == n)
                            {
                                // Second area-code digit: "(5" plus 1 gives "(51" with the caret
                                // at 3.
                                text += ch;
                            }
                            pos = 3;
                            break;
                        // char 3
                        // (***<- automatically append
                        case 3:
                            // * extra element
                            if (i == n)
                            {
                                // Third digit closes the area code: "(51" plus 2 gives "(512) ",
                                // six characters, so the caret jumps past the space to 6.
                                text += ch + ") ";
                            }
                            pos = 6;
                            break;
                        // char 4
                        // (*** *
                        case 4:
                            // *) *
                            if (i == n)
                            {
                                // Length 4 means three area-code digits with no closing bracket
                                // yet, so the bracket and space go in before the digit.
                                text += ") " + ch;
                            }
                            pos = 7;
                            break;
                        // char 5
                        // *** *
                        case 5:
                            // space
                            if (i == n)
                            {
                                // Length 5 means the closing bracket is there but not the space,
                                // so only the space is added ahead of the digit.
                                text += " " + ch;
                            }
                            // ok
                            pos = 7;
                            break;
                        // char 6
                        // (*** * * <- automatically append
                        case 6:
                            // (*** * * <-- where char is
                            if (i == n)
                            {
                                // First exchange digit: "(512) " becomes "(512) 3" with the caret
                                // at 7.
                                text += ch;
                            }
                            pos = 7;
                            break;
                        // char 7
                        // (*** * **
                        case 7:
                            // making sure it inserts at the char
                            if (i == n)
                            {
                                text += ch;
                            }
                            pos = 8;
                            break;
                        // char 8
                        case 8:
                            // same bs
                            if (i == n)
                            {
                                // Third exchange digit brings the dash with it: the
                                // eight-character "(512) 34" grows to "(512) 345-", and the caret
                                // skips the dash to 10.
                                text += ch + "-";
                            }
                            pos = 10;
                            break;
                        // char 9
                        case 9:
                            // same bs
                            if (i == n)
                            {
                                // Length 9 means the exchange is complete without its dash, so the
                                // dash is added first, giving "(512) 345-6" with the caret at 11.
                                text += "-" + ch;
                            }
                            pos = 11;
                            break;
                        // char 10
                        case 10:
                            // same bs ok
                            if (i == n)
                            {
                                // From here each case adds a bare digit and moves the caret one
                                // past it; case 13 fills the fourteenth character, completing
                                // "(512) 345-6789" with the caret at 14.
                                text += ch;
                            }
                            pos = 11;
                            break;
                        // char 11
                        // (***) ***-**** 
                        // *
                        case 11:
                            if (i == n)
                            {
                                text += ch;
                            }
                            pos = 12;
                            break;
                        // char 12
                        case 12:
                            if (i == n)
                            {
                                text += ch;
                            }
                            pos = 13;
                            break;
                        // char 13
                        case 13:
                            if (i == n)
                            {
                                text += ch;
                            }
                            // No case matches an index above 13, so for text of 14 or more
                            // characters nothing is appended and this assignment leaves the caret
                            // at 14, though the digit is still returned.
                            pos = 14;
                            break;
                    }
                }

                // return the character as you did not set it in the string yourself.
                return ch;
            }
            // since I didn't add it to the string, clear it.
            else
                return (char)0;
        }
    }
}
