/*
 * Holds a hardware type id and two required settings strings for a new hardware configuration.
 * UpdateHardwareConfigurationDto extends it with Id and UpdatedDate.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateHardwareConfigurationDto : BaseDtoV2
    {
        public int HardwareTypeId { get; set; }

        [Required(ErrorMessage = "Required")]
        [MaxLength(int.MaxValue)]
        public string Settings { get; set; }

        [Required(ErrorMessage = "Required")]
        [MaxLength(int.MaxValue)]
        public string UserPromptedSettings { get; set; }
    }
}
