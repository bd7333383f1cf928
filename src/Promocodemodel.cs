/*
 * Serializable promo code record whose fields, amount included, are all strings.
 */
using System;

[Serializable]
    public class Promocodemodel
    {
        public string id;

        public string code;

        public string good;

        public string amount;

        public string comment;
}
