/*
 * Holds a payment amount with its currency and a formaspago record, and acts as its own IMoney.
 */
using System;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    public class BonPayment : IBonPayment, IMoney
    {
        #region ctor + methods

        public BonPayment()
        {
            this._currency = new CurrencyImpl();
        }

        #endregion
        public formaspago forma_pago
        {
            get; set;
        }

        #region IMoney members
        ICurrency _currency;

        decimal _amount;
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// Conversion, the formatted ToString and setting Money all throw NotSupportedException.
        /// </summary>
        public IMoney Convert(ICurrency currency)
        {
            throw new NotSupportedException();
        }

        public ICurrency Currency
        {
            get
            {
                return _currency;
            }
            set
            {
                _currency = value;
            }
        }

        public IMoney Money
        {
            get { return this; }
            set { throw new NotSupportedException(); }
        }

        public string ToString(string format)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Formats Amount with the currency's DefaultFormat and appends CurrencyString; the
        /// CurrencyImpl set in the constructor supplies these until Currency is replaced.
        /// </summary>
        public override string ToString()
        {
            return Money.Amount.ToString(Money.Currency.DefaultFormat) + " " + Money.Currency.CurrencyString;
        }
    }
}
