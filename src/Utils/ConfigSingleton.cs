using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;

namespace ActivationSoftware.Utils
{
    /// <summary>
    /// Lazily created holder of the per-user settings. If the file cannot be read or parsed, or
    /// lacks a required section, it is overwritten from the embedded template.
    /// </summary>
    internal class ConfigSingleton
    {
        /// <summary>
        /// Instance field, so the path is resolved when the single instance is built, before the
        /// constructor body reads it.
        /// </summary>
        public readonly string configLocation = FileUtils.getPathInAppdataDirectory(configFileName);
        public const string configFileName = "Config.json";
        public const string configTemplateLocation = "ActivationSoftware.Resources.Config.json";
        private static ConfigSingleton instance = null;
        private RootObject _jsonConfig;
        public RootObject jsonConfig
        {
            get => _jsonConfig;
            set => _jsonConfig = value;
        }

        /// <summary>
        /// Constructor é privado para previnir que qualquer outra 
        /// classe instancie esta classe.
        /// </summary>
        private ConfigSingleton()
        {
            string json = null;
            try
            {
                json = File.ReadAllText(configLocation);
                RootObject jsonConfig = JsonConvert.DeserializeObject<RootObject>(json);
                // Only the three top-level sections are checked. If any one is missing, the whole
                // file is replaced by the template, and values in the other sections are lost too.
                if (jsonConfig != null && jsonConfig.Avisos != null && jsonConfig.ConsultaRapidaLog != null && jsonConfig.Tips != null)
                    this.jsonConfig = jsonConfig;
                else
                    this.jsonConfig = RepairJson();
            }
            catch (Exception)//in this case, we need to assume that there is a problem with we're config, because the crucial function of that class is to instantiate it.
            {
                // RepairJson runs outside the try, so a failure here (such as a missing embedded
                // resource or an unwritable file) propagates out of Instance.
                this.jsonConfig = RepairJson();//then, we try to repair this config
            }
        }
        
        /// <summary>
        /// Overwrites the user file with the template, then parses that same text, so the returned
        /// object always matches what is now on disk.
        /// </summary>
        public RootObject RepairJson()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string jsonText;
            using (var resource = asm.GetManifestResourceStream(configTemplateLocation))
            { 
                using (StreamReader reader = new StreamReader(resource))
                {
                    jsonText = reader.ReadToEnd();
                    File.WriteAllText(configLocation, jsonText, System.Text.Encoding.UTF8);
                }
            }
            return JsonConvert.DeserializeObject<RootObject>(jsonText);
        }

        public static ConfigSingleton Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConfigSingleton();
                }
                return instance;
            }
        }
    }
}
