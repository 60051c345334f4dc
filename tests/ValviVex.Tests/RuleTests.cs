/*
 * Checks single rules of the card jobs one at a time: licence keys, the card cypher, expiry and
 * amount checks, card numbers, the tagged gateway string, settlement strings, log masking and
 * routing numbers. Each test builds fresh objects and asserts only on what they return.
 */
using System;
using ValviVex.evnerix.gen;
using ValviVex.lanlarix;
using Xunit;

namespace ValviVex.Tests
{
    /// <summary>Rules the card jobs rest on that need no database.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Each test first sets the fixed en-US culture, so amounts such as 12.50 and MMyy expiries
        /// are formatted and parsed the same way on any host.
        /// </summary>
        public RuleTests() { Setup.Culture(); }

        [Fact]
        public void LicenceCheckRefusesMadeUpKeysAndShortMerchantNumbers()
        {
            RegKeyChecker rk = new RegKeyChecker();
            // The same invented key must be refused with a twelve-digit merchant number and with
            // an eight-digit one.
            Assert.False(rk.checkLicense("700000000001", "ABCD-EFGH-IJKL-MNOP"));
            Assert.False(rk.checkLicense("70000001", "ABCD-EFGH-IJKL-MNOP"));
        }

        [Fact]
        public void CypherRoundTripsACardNumber()
        {
            Cypher c = new Cypher();
            c.Encrypt("4111111111111111");
            Assert.NotEqual("4111111111111111", c.msg.scipher);
            // A new instance decrypts from the cipher text and IV alone, so decryption needs
            // nothing else from the instance that encrypted.
            Assert.Equal("4111111111111111", new Cypher().Decrypt(c.msg.scipher, c.msg.siv));
        }

        [Fact]
        public void VerifyChecksExpiryAndAmount()
        {
            Verify v = new Verify();
            // Expiries are MMyy strings built from today so the test never ages: a month ahead
            // returns 0, a month back does not, and month 13 in 1399 never can.
            string next = DateTime.Today.AddMonths(1).ToString("MMyy");
            string last = DateTime.Today.AddMonths(-1).ToString("MMyy");
            Assert.Equal(0, v.ExpirationDate(next));
            Assert.NotEqual(0, v.ExpirationDate(last));
            Assert.NotEqual(0, v.ExpirationDate("1399"));
            Assert.True(v.Amount("12.50"));
            Assert.False(v.Amount("12.505"));
            Assert.False(v.Amount("abc"));
        }

        [Fact]
        public void VerifyTakesTheCardTypeFromTheBinTableAndRejectsBadNumbers()
        {
            Verify v = new Verify(new dbAccess());
            // 4111111111111111 passes the Luhn check and maps to VI; changing its last digit
            // breaks the check digit (NO), and a letter in the number gives XX.
            Assert.Equal("VI", v.CardNumber("4111111111111111"));
            Assert.Equal("NO", v.CardNumber("4111111111111112"));
            Assert.Equal("XX", v.CardNumber("41a1"));
        }

        [Fact]
        public void AuthCodeBuildsTheGenStringTheGatewayParses()
        {
            GenReqAuthCode g = new GenReqAuthCode();
            g.AccountNumber = "4111111111111111";
            g.ExpirationDate = "1229";
            g.Amount = "1250";
            g.CVV2 = "123";
            string body = g.getCodeString();
            // Each field is its bracketed tag followed by its value, in this order with no
            // separators; parsed back behind a fixed header, the header yields transaction code 10
            // and the tags give back each value.
            Assert.Equal("[30]4111111111111111[31]1229[40]1250[200]123", body);
            GENRequest req = new GENRequest("600001000210100000" + body, new ValviVex.tlog.TLog());
            Assert.Equal("10", req.ghdr.get_transactionCode());
            Assert.Equal("4111111111111111", req.getField("30"));
            Assert.Equal("1250", req.getField("40"));
        }

        [Fact]
        public void SettleCodesSendNoAccountNumberOnceItIsCleared()
        {
            GenReqSettleCode s = new GenReqSettleCode();
            s.AccountNumber = "4111111111111111";
            s.AccountNumber = "";
            Assert.DoesNotContain("[30]", s.getSettleString());
            GenDebitSettleCode d = new GenDebitSettleCode();
            d.AccountNumber = "4111111111111111";
            d.AccountNumber = null;
            Assert.DoesNotContain("[30]", d.getSettleString());
        }

        [Fact]
        public void LogMaskingKeepsTheRecordWhenThereIsNothingToMask()
        {
            // The mask keeps the first four and last four digits and replaces the middle eight
            // with X; an empty or null value to mask returns the record unchanged.
            Assert.Equal("[30]4111XXXXXXXX1111", ValviVex.evnerix.util.MsgUtil.maskCardNumInStr("[30]4111111111111111", "4111111111111111"));
            Assert.Equal("[30]4111111111111111", ValviVex.evnerix.util.MsgUtil.maskCardNumInStr("[30]4111111111111111", ""));
            Assert.Equal("[200]123", ValviVex.evnerix.util.MsgUtil.maskStrInStr("[200]123", null));
        }

        [Fact]
        public void AchInputsNeedAValidRoutingNumber()
        {
            ACH a = new ACH();
            a.FirstName = "Ann"; a.LastName = "Lee";
            a.AccountNumber = "123456789"; a.CheckAmount = 10f; a.CheckNumber = "101";
            a.Provider = ACH.PROVIDER.ACHNOW;
            a.ABA = "011000015";
            Assert.Equal("OK", a.ValidateACHInputs());
            a.ABA = "011000016";
            Assert.NotEqual("OK", a.ValidateACHInputs());
        }
    }
}
