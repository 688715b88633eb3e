using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;



namespace VelriFen
{
    /// <summary>
    /// Class to manage and process command-line arguments.
    /// </summary>
    public class Arguments
    {
        /// <summary>
        /// Internal StringDictionary to hold the parsed arguments, with parameters as keys and their values as values.
        /// </summary>
        private StringDictionary _parameters;

        /// <summary>
        /// Arguments class constructor.
        /// Accepts string-array of arguments and process them into a string-dictionary of paramater/value pairs.
        /// </summary>
        public Arguments(string[] Args)
        {
            _parameters = new StringDictionary();

            if (Args == null) return;
            // This splits off a leading "-", "--" or "/" and the first "=" or ":". The limit of 3
            // keeps later colons in the value, so "/path:C:\x" gives "", "path", "C:\x".
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Drops one optional leading and one optional trailing quote, single or double.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string Parameter = null;
            string[] Parts;

            // A switch without an inline value stays pending until the next argument shows whether
            // it takes a value.
            foreach (string Txt in Args)
            {
                Parts = Spliter.Split(Txt, 3);

                switch (Parts.Length)
                {
                    // A bare word is the value of the pending switch; with no switch pending it is
                    // ignored.
                    case 1:
                        if (Parameter != null)
                        {
                            // Keys are lower-cased and the first occurrence wins, so later
                            // duplicates are dropped.
                            if (!_parameters.ContainsKey(Parameter.ToLower()))
                            {
                                Parts[0] = Remover.Replace(Parts[0], "$1");
                                _parameters.Add(Parameter.ToLower(), Parts[0]);
                            }
                            Parameter = null;
                        }
                        break;

                    // A new switch turns any pending one into a flag with the value "true".
                    case 2:
                        if (Parameter != null)
                        {
                            if (!_parameters.ContainsKey(Parameter.ToLower()))
                                _parameters.Add(Parameter.ToLower(), "true");
                        }
                        Parameter = Parts[1];
                        break;

                    // Inline value, as in "--file=a.txt": the switch is complete and nothing stays
                    // pending.
                    case 3:
                        if (Parameter != null)
                        {
                            if (!_parameters.ContainsKey(Parameter.ToLower()))
                                _parameters.Add(Parameter.ToLower(), "true");
                        }
                        Parameter = Parts[1];
                        if (!_parameters.ContainsKey(Parameter.ToLower()))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            _parameters.Add(Parameter.ToLower(), Parts[2]);
                        }
                        Parameter = null;
                        break;
                }
            }

            // A switch at the very end has no value to follow it, so it is a flag.
            if (Parameter != null)
            {
                if (!_parameters.ContainsKey(Parameter.ToLower()))
                    _parameters.Add(Parameter.ToLower(), "true");
            }
        }

        /// <summary>
        /// An indexer to retrieve parameter values from the internal _parameters dictionary.
        /// </summary>
        public string this[string Param]
        {
            // A parameter that was never given yields null. A null Param throws on ToLower.
            get { return (_parameters[Param.ToLower()]); }
        }

        /// <summary>
        /// The number of command-line parameters.
        /// </summary>
        public int Count
        {
            get { return _parameters.Count; }
        }

        /// <summary>
        /// Method to add a key/value pair to the internal _parameters dictionary, if the key does not already exist.
        /// </summary>
        public void Add(string parameter, string value)
        {
            // A null or empty value is stored as "true", the same as a flag given without a value.
            if (!_parameters.ContainsKey(parameter.ToLower()))
                _parameters.Add(parameter.ToLower(), (string.IsNullOrEmpty(value)) ? "true" : value);
        }
    }
}
