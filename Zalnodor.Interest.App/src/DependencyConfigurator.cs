/*
 * Registers the main form, the application config, calculation services, Word report engines,
 * revaluation tables and revaluation presenters on the shared Autofac builder held by
 * BuilderContainer.Builder. Initialize only adds registrations and resolves nothing itself. It
 * must run while a form named "MainView" is open, because that form is captured as an instance.
 * The config is one shared instance, and every other type is registered InstancePerDependency, so
 * each resolution or injection gets a new object.
 */
using Zalnodor.Interest.App.Presenters;
using Zalnodor.Interest.App.Presenters.Calculations;
using Zalnodor.Interest.App.Presenters.Calculations.Revaluation;
using Zalnodor.Interest.App.Presenters.Maintenance;
using Zalnodor.Interest.App.Presenters.Maintenance.BudgetImport;
using Zalnodor.Interest.App.Presenters.Maintenance.Favorites;
using Zalnodor.Interest.App.Presenters.Maintenance.Formats;
using Zalnodor.Interest.App.Presenters.Maintenance.ForwardUpdate;
using Zalnodor.Interest.Base.DataServices;
using Zalnodor.Interest.Registration.Core;
using Zalnodor.Interest.Data.Services;
using Zalnodor.Interest.Localization.Core;
using Zalnodor.Interest.Localization.Services;
using Zalnodor.Interest.Maintenance.DataServices;
using System.Windows.Forms;
using Zalnodor.Interest.Calculations.Calculations;
using Zalnodor.Interest.Calculations.Calculations.Global;
using Zalnodor.Interest.Model;
using Zalnodor.Interest.App.Presenters.SqlManager;
using Zalnodor.Interest.Data.Repositories;
using Zalnodor.Interest.Model.Domain;
using Zalnodor.Interest.Model.Enums;
using Zalnodor.Interest.Synchronization.Core;
using Zalnodor.Interest.Base.Util;
using Zalnodor.Interest.App.Util;
using Zalnodor.Interest.Model.Domain.Extensions;
using Zalnodor.Interest.App.Presenters.Calculations.Factor;
using Autofac;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.WordVisualizer.Revaluation;
using Zalnodor.Interest.WordVisualizer.Common;
using Zalnodor.Interest.WordVisualizer.Documents.RevaluationStepOne;
using Zalnodor.Interest.WordVisualizer.Documents.RevaluationStepOne.Indexed;
using Zalnodor.Interest.WordVisualizer.Documents.RevaluationStepOne.IndexedWithFactor;
using Zalnodor.Interest.WordVisualizer.Documents.RevaluationStepOne.Standard;
using Zalnodor.Interest.WordVisualizer.Documents.RevaluationStepOne.StandardWithFactor;
using Zalnodor.Interest.WordVisualizer.Documents.RevaluationStepTwo;
using Zalnodor.Interest.WordVisualizer.Documents.Global;
using Zalnodor.Interest.WordVisualizer.Documents.Maintenance;
using Zalnodor.Interest.WordVisualizer.Documents.DeflatorIndexCalculation;
using Zalnodor.Interest.WordVisualizer.Documents.BillCalculation;
using Zalnodor.Interest.WordVisualizer.Documents.InterestCalculation;
using Zalnodor.Interest.App.Views.Calculation.Revaluation;

namespace Zalnodor.Interest.App {
    public class DependencyConfigurator {
        /// <summary>
        /// Calling this more than once adds duplicate registrations, and Autofac then resolves each
        /// service to the most recently added one.
        /// </summary>
        public static void Initialize() {
            // The OpenForms indexer yields null when no open form has this name, and Autofac
            // rejects a null instance, so this fails if called before MainView is shown.
            BuilderContainer.Builder.RegisterInstance(Application.OpenForms["MainView"]).As<Form>();

            // Utils
            BuilderContainer.Builder.RegisterInstance(ApplicationConfig.Instance()).As<ApplicationConfig>().SingleInstance();

            // Calculation service
            BuilderContainer.Builder.RegisterType<CalculationService>().As<ICalculationService>().InstancePerDependency();
            // The service is registered under this one closed generic type, so consumers must ask
            // for IMainRouleteService with exactly RevaluationMain and RevaluationStepTwo as type
            // arguments.
            BuilderContainer.Builder.RegisterType<RevaluationMainRouleteService>().As<IMainRouleteService<RevaluationMain, RevaluationStepTwo>>().InstancePerDependency();

            // WordVisualizer
            BuilderContainer.Builder.RegisterType<RevaluationFormEngine>().As<RevaluationFormEngine>().InstancePerDependency();
            // These engines are registered only as their own concrete types, so constructors must
            // request the class itself rather than an interface or base type.
            BuilderContainer.Builder.RegisterType<RevaluationFormInformationEngine>().As<RevaluationFormInformationEngine>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<RevaluationStepTwoFormEngine>().As<RevaluationStepTwoFormEngine>().InstancePerDependency();
            // Each table is exposed only under its own type, so resolving BaseRevaluationTable
            // returns a BaseRevaluationTable, never one of the standard or indexed tables listed
            // below.
            BuilderContainer.Builder.RegisterType<BaseRevaluationTable>().As<BaseRevaluationTable>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<RevaluationParticularFormInformationEngine>().As<RevaluationParticularFormInformationEngine>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<RevaluationGeneralFormInformationEngine>().As<RevaluationGeneralFormInformationEngine>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<StandardRevaluationTable>().As<StandardRevaluationTable>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<StandardWithFactorRevaluationTable>().As<StandardWithFactorRevaluationTable>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<IndexedRevaluationTable>().As<IndexedRevaluationTable>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<IndexedWithFactorRevaluationTable>().As<IndexedWithFactorRevaluationTable>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<StandardRevaluationStepTwoTable>().As<StandardRevaluationStepTwoTable>().InstancePerDependency();
            BuilderContainer.Builder.RegisterType<IndexedRevaluationStepTwoTable>().As<IndexedRevaluationStepTwoTable>().InstancePerDependency();

            // Presenters
            BuilderContainer.Builder.RegisterType<RevaluationPresenterV2>().As<IRevaluationPresenterV2>().InstancePerDependency();
            // Each request for a presenter interface builds a new presenter, so two views
            // resolving it never share presenter state.
            BuilderContainer.Builder.RegisterType<RevaluationStepTwoPresenter>().As<IRevaluationStepTwoPresenter>().InstancePerDependency();

        }
    }
}
