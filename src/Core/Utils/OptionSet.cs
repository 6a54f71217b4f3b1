/*
 * Declares a callback delegate taking a key and a value, plus a three-state enum for option
 * values.
 */
using System.Security.Permissions;

namespace LorleTec.Core.Utils {
    public delegate void OptionAction<TKey, TValue>(TKey key, TValue value);

    public enum OptionValueType {
        None,
        Optional,
        Required,
    }
}
