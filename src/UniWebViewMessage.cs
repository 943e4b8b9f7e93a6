using System;
using System.Collections.Generic;
using UnityEngine;

//! A message parsed from a raw url string, with its scheme, path and arguments.
public struct UniWebViewMessage
{
    /**
    * @brief The raw message without argument parsed.
    */
    public string rawMessage { get; private set; }
    /**
    * @brief Scheme of the whole raw message.
    */
    public string scheme { get; private set; }
    /**
    * @brief The path host name. It indecates different kind of message from one scheme. For example, `alert` and `clicked` in uniwebview://alert?...
    */
    public string path { get; private set; }
    /**
    * @brief A dictionary contains all parameters from the original message. Parameters is attached with `?` and `&`, such as uniwebview://action?p1=v1&p2=v2.
    */
    public Dictionary<string, string> args { get; private set; }

    /// <summary>
    /// The struct must be initialised with this() before its auto-properties can be assigned in the
    /// constructor.
    /// </summary>
    public UniWebViewMessage(string rawMessage) : this()
    {
        this.rawMessage = rawMessage;
        var result = rawMessage.Split(new[] { "://" }, StringSplitOptions.None);
        // Without "://" the message is only logged, and scheme, path and args stay null.
        if (result.Length >= 2)
        {
            scheme = result[0];
            string remain = string.Empty;
            for (int i = 1; i < result.Length; i++)
            {
                remain += (i > 1 ? "://" : "") + result[i];
            }
            var arr = remain.Split('?');
            path = arr[0].TrimEnd('/');
            args = new Dictionary<string, string>();
            if (arr.Length > 1)
            {
                // A pair with no '=' is skipped, and a repeated key keeps its last value.
                foreach (var kvStr in arr[1].Split('&'))
                {
                    var kv = kvStr.Split('=');
                    if (kv.Length > 1)
                    {
                        // Only values are unescaped; keys are stored as written.
                        args[kv[0]] = WWW.UnEscapeURL(kv[1]);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
        }
    }
}
