/*
 * Event data carrying an optional CalculationConfiguration; the parameterless constructor leaves
 * it null, and the other stores the given configuration.
 */
using Zalnodor.Interest.Model.Calculations;
using System;

namespace Zalnodor.Interest.App.ViewControllers.Archive
{
	public class ArchiveViewControllerEventArgs : EventArgs
	{
		public CalculationConfiguration CalculationConfiguration { get; private set; }

		public ArchiveViewControllerEventArgs()
		{
			CalculationConfiguration = null;
		}

		public ArchiveViewControllerEventArgs(CalculationConfiguration calculationConfiguration)
		{
			CalculationConfiguration = calculationConfiguration;
		}
	}
}
