/*
 * Lists every number from 0 to 999999 whose digits pass the day's rule and hands them out
 * round-robin from a random starting point. The list is built lazily on the first getNext and
 * rebuilt whenever the stored day differs from today's day of month. isSuperLogSession is static
 * and applies the same rule to any number for today or for a given day.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ActivationSoftware.Sessao
{
    public class SuperLogSessionController
    {
        // Constantes
        private const int MAX_SESSION_NUMBER = 999999;

        // Atributos
        private List<String> superLogSessions;
        /// <summary>
        /// Position of the last number handed out; getNext advances it before reading.
        /// </summary>
        private int currentIndex;
        private int currentDay;

        public SuperLogSessionController()
        {
        }

        private void init()
        {
            superLogSessions = new List<String>();
            // The rule only uses the day's last digit, and this value also drives the rebuild
            // check in getNext.
            currentDay = DateTime.Now.Day;

            for (int n = 0; n <= MAX_SESSION_NUMBER; n++)
            {
                // Candidates are stored without padding, and isSuperLogSession pads them to six
                // digits itself.
                var strNum = Convert.ToString(n);
                if (isSuperLogSession(strNum, currentDay))
                    superLogSessions.Add(strNum);
            }

            Random rnd = new Random();
            // Random start, so separate runs do not begin at the same number.
            currentIndex = rnd.Next(superLogSessions.Count);
        }

        public static bool isSuperLogSession(String numberSession)
        {
            return isSuperLogSession(numberSession, DateTime.Now.Day);
        }

        public static bool isSuperLogSession(String numberSession, int currentDay)
        {
            // Each character is parsed as a digit, so any non-digit character makes Int32.Parse
            // throw. Example for day 14: in "321666" the sum 24 ends in 4, |3-6|=3, |1-6|=5 and
            // |3-2|=1, so the number passes.
            if (numberSession.Length < 6)
                numberSession = numberSession.PadLeft(6, '0');

            var numbers = (numberSession.ToCharArray().Select(n => Int32.Parse(n.ToString()))).ToArray();
            int nDayCons = currentDay % 10;
            int nSumCons = (numbers.Sum()) % 10;

            // Soma dos numeros igual dia do mes
            if (!(nDayCons == nSumCons))
                return false;
            // Ultimo numero Menos o primeiro igual a 3
            if (!(Math.Abs(numbers[0] - numbers[5]) == 3))
                return false;
            // Take O terceiro e o quarto numero e verifica se eles diferem em 5
            if (!(Math.Abs(numbers[2] - numbers[3]) == 5))
                return false;
            // O primeiro numero menos o segundo deve ser igual a 2 ou 1 ou 0
            if (!(Math.Abs(numbers[0] - numbers[1]) <= 2))
                return false;

            return true;
        }

        public SuperLogSessionController(String resourceName)
        {
            // Only sets the day; the list stays null until the first getNext builds it.
            currentDay = DateTime.Now.Day;
        }

        public String getNext()
        {
            // Runs the full scan of one million numbers on first use and again after the day
            // changes.
            if (superLogSessions == null || currentDay != DateTime.Now.Day)
                init();
            
            // Advances first, then wraps to 0 past the end, so the list is walked cyclically.
            currentIndex++;
            if (currentIndex >= superLogSessions.Count)
                currentIndex = 0;

            return superLogSessions[currentIndex];
        }

        /// <summary>
        /// Any value other than today's day makes the next getNext rebuild the list for today.
        /// </summary>
        public void setCurrentDay(int newDay)
        {
            currentDay = newDay;
        }
    }
}
