using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Dto.Integration;

namespace DtoValidation
{
    /// <summary>
    /// Pays 60 on a charge of 50 due, where overpayment is not allowed, and prints each message
    /// with the ids of the charges it names.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var charges = new ChargeMasterDto
            {
                MasterCharge = new ChargeDto { Id = "CHG-1", Description = "Water bill", AmountDue = 50m, AmountToPay = 60m }
            };
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(charges, new ValidationContext(charges), results, true);
            foreach (var result in results)
            {
                Console.WriteLine(result.ErrorMessage + " (" + string.Join(", ", result.MemberNames) + ")");
            }
        }
    }
}
