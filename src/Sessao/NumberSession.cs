/*
 * Keeps a newest-first history of six-digit session numbers and saves it to a file in the app data
 * directory, with each entry holding the number, a timestamp and a command name. The single
 * instance is created on first use, and its constructor loads the file. Each generator picks a
 * candidate that is not already in the history. It then adds the candidate, which trims the
 * history and rewrites the file, and only after that notifies the registered listeners with the
 * new number. Random numbers come from one shared generator, while super log numbers are taken
 * from a SuperLogSessionController.
 */
using System;
using System.Collections.Generic;
using ActivationSoftware.Utils;

namespace ActivationSoftware.Sessao {
    /// <summary>
    /// One history entry. ToString joins the number, command name and timestamp with " : "
    /// separators, while the file form joins number, date and command name with ';'.
    /// </summary>
    public class PelrizoSessionRegister {
        private string numberSession;
        public string NumberSession {
            get { return numberSession; }
            set { numberSession = value; }
        }

        private string date;
        public string Date {
            get { return date; }
            set { date = value; }
        }

        private string commandName;
        public string CommandName {
            get { return commandName; }
            set { commandName = value; }
        }

        public override string ToString() {
            return "Sessão: " + numberSession + " : " + commandName + " : " + date;
        }
    }

    class NumberSession {
        private static NumberSession instance = null;
        /// <summary>
        /// Each line of this file holds one register as number;date;commandName, newest first.
        /// </summary>
        private readonly string FILE_CONF = FileUtils.getPathInAppdataDirectory("list.nsf");

        List<PelrizoSessionRegister> registers;
        List<NumberSessionChanged> listeners;

        // A Final Supper Log Session Controller
        private SuperLogSessionController superLogSessionController;

        // One generator for the whole history: seeding a new one from the clock's millisecond
        // gives only 1000 numbers and repeats one within the same millisecond.
        private readonly Random random = new Random();

        /// <summary>
        /// The lists must exist before readFile runs, because it appends the loaded registers
        /// straight into registers.
        /// </summary>
        private NumberSession() {
            // Supper Log Session
            superLogSessionController = new SuperLogSessionController();

            // Listeners 
            registers = new List<PelrizoSessionRegister>();
            listeners = new List<NumberSessionChanged>();
            readFile();
        }

        public void addListener(NumberSessionChanged n) {
            listeners.Add(n);
        }

        private void notifyListeners(String newSession) {
            listeners.ForEach(n => n.lastNumberSessionChanged(newSession));
        }

        /// <summary>
        /// Builds the instance lazily, so the history file is first read on the first call.
        /// </summary>
        public static NumberSession Instance() {
            if (instance == null)
                instance = new NumberSession();
            return instance;
        }

        public List<PelrizoSessionRegister> getRegisters() {
            return registers;
        }

        /// <summary>
        /// Index 0 is the newest entry, because add inserts at the front and the file keeps that
        /// order; an empty history returns null.
        /// </summary>
        public PelrizoSessionRegister getLastRegister() {
            if (registers != null && registers.Count > 0)
                return registers[0];
            else return null;
        }

        /// <summary>
        /// Gera o NS (Number Session) baseado no horario atual
        /// </summary>
        public String generateNumberSession(String name) {
            // Next(999999) yields 0 to 999998, and Put0Left pads the result to six digits, so 4217
            // becomes "004217".
            string numberSession = random.Next(999999).ToString();
            numberSession = Put0Left(numberSession);

            // If the number is already in the history, the method calls itself again, drawing a
            // new number and a new timestamp; name becomes the register's CommandName.
            String timestamp = generateTimestamp();

            // Se ele estiver na lista, gerar devolta
            if (find(numberSession)) {
                // Recursive: Call until its not on the list
                return generateNumberSession(name);
            } else {
                // Adiciona ele a lista, notificar os listeners e retornar ele
                add(numberSession, timestamp, name);
                // Listeners hear about the number only after add has stored it and rewritten the
                // file.
                notifyListeners(numberSession);
                return numberSession;
            }
        }

        /// <summary>
        /// Gera uma Super Log Session
        /// </summary>
        public String generateSuperLogNumberSession(String name) {

            String timestamp = generateTimestamp();
            // getNext supplies numbers that already meet the current day's super log rule; they
            // are padded here the same way as random numbers.
            String numberSession = Put0Left(superLogSessionController.getNext());

            // Se ele estiver na lista, gerar devolta
            if (find(numberSession))
                return generateSuperLogNumberSession(name);
            else {
                // Adiciona ele a lista, notificar os listeners e retornar ele
                add(numberSession, timestamp, name);
                notifyListeners(numberSession);
                return numberSession;
            }
        }
        /// <summary>
        /// Gera o Timestamp
        /// </summary>
        private String generateTimestamp() {
            // Fields are not zero-padded and come out as day/month/year hour:minute:second, so
            // 9:05:03 reads 9:5:3. Each part calls DateTime.Now separately.
            string strBegin_Session_Year = Convert.ToString(DateTime.Now.Year);
            string strBegin_Session_Month = Convert.ToString(DateTime.Now.Month);
            string strBegin_Session_Day = Convert.ToString(DateTime.Now.Day);
            string strBegin_Session_Hour = Convert.ToString(DateTime.Now.Hour);
            string strBegin_Session_Minute = Convert.ToString(DateTime.Now.Minute);
            string strBegin_Session_Second = Convert.ToString(DateTime.Now.Second);

            String timestamp = strBegin_Session_Day + "/" + strBegin_Session_Month + "/" + strBegin_Session_Year + " " +
               strBegin_Session_Hour + ":" + strBegin_Session_Minute + ":" + strBegin_Session_Second;

            return timestamp;
        }

        /// <summary>
        /// Procura na lista
        /// </summary>
        private bool find(String s) {
            // A linear scan over the history, which holds at most 100 entries after any add.
            for (int i = 0; i < registers.Count; i++) {
                if (s == registers[i].NumberSession)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adiciona um NS (numberSession) na pilha
        /// </summary>
        private bool add(String session, String timestamp, String name) {
            PelrizoSessionRegister newRegister = new PelrizoSessionRegister();
            newRegister.NumberSession = session;
            newRegister.Date = timestamp;
            newRegister.CommandName = name;

            // Inserting at index 0 keeps the list newest-first, and the range removal below drops
            // the oldest entries beyond the first 100.
            registers.Insert(0, newRegister);

            // Mantem no maximo 100 registers
            if (registers.Count > 100) {
                registers.RemoveRange(100, registers.Count - 100);
            }

            // Every add rewrites the whole file, so the file always mirrors the trimmed list.
            saveFile();

            return true;
        }

        private String Put0Left(String s) {
            // Prepends zeros until the text has six characters; longer strings come back
            // unchanged.
            while (s.Length < 6) {
                s = "0" + s;
            }
            return s;
        }


        private void readFile() {
            try {
                List<String> lines = FileUtils.ReadFile(FILE_CONF);

                for (int i = 0; i < lines.Count; i++) {
                    String[] split = lines[i].Split(';');
                    // Lines that do not split into exactly three fields are skipped. Any exception
                    // stops the load and keeps the registers read so far.
                    if (split.Length == 3) {
                        PelrizoSessionRegister register = new PelrizoSessionRegister();
                        register.NumberSession = split[0];
                        register.Date = split[1];
                        register.CommandName = split[2];
                        registers.Add(register);
                    }
                }

            } catch (Exception) {

            }
        }

        private void saveFile() {
            List<String> lines = new List<String>();

            // Writes the registers in list order, so readFile restores the same newest-first
            // order.
            for (int i = 0; i < registers.Count; i++) {
                lines.Add(registers[i].NumberSession + ";" + registers[i].Date + ";" + registers[i].CommandName);
            }

            // A failed save is swallowed, and the in-memory history stays updated.
            try {
                FileUtils.SaveFile(FILE_CONF, lines);
            } catch (Exception) {

            }
        }
    }
}
