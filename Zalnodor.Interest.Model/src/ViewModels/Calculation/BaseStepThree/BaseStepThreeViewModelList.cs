using System.Collections.Generic;

namespace Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree
{
    /// <summary>
    /// Shape of the report data set that holds the step three values.
    /// </summary>
    public class BaseStepThreeViewModelList : List<BaseStepThreeViewModel>
    {
    }
}
