/*
 * Lists six JSON value kinds and declares a callback type that takes a Jayrock JsonObject.
 */
using System;
using Jayrock.Json;

namespace Evmenia.DranoNo.Windows.Trans
{
    public enum  JsonPropertyType
    {
        String,
        Object,
        Array,
        Number,
        Bool,
        Null
    }

    public delegate void SetProperties(JsonObject Property);
}
