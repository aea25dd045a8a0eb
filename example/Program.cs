using System;
using MP3Recorder;

// Loads the settings file named by the first argument, prints each setting and saves it.
class Program
{
    static void Main(string[] args)
    {
        Config config = Config.LoadConfigs(args[0]);
        foreach (var property in typeof(Config).GetProperties())
            Console.WriteLine(property.Name + "=" + property.GetValue(config));
        config.Save();
    }
}
