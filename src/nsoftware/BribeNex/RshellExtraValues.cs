namespace nsoftware.BribeNex {
  #region Imports

  using System;
  using System.Security.Permissions;
  using System.Management;
  using System.Windows.Forms;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Runtime;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization;

  #endregion

  #region LicenseProvider
  /// <exclude/>
  internal sealed class RshellExtraValues : LicenseProvider {
    /// <summary>
    /// NoInlining keeps this override as its own call frame instead of letting the JIT merge it
    /// into callers. The same attribute appears on every member in this file.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override License GetLicense(LicenseContext context, Type type, object instance, System.Boolean allowExceptions) {
      // This receives the lookup's error code and starts at 0. Nothing after the lookup examines
      // it.
      int error = 0;
      FileTransfer.LicenseInfo license = null;
      // A null context yields a null license, and no key is read or saved.
      if (context == null) {
        return null;
      }
      // Runtime mode reads only a key that was already saved. Every other usage mode goes straight
      // to the lookup below.
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        // In runtime mode, only the key saved in the context is consulted; the file or registry
        // style lookup below is not tried first.
        string key = context.GetSavedLicenseKey(type, null);
        if (key != null) {
          // The saved key and the fixed suffix are joined and converted with the system's default
          // ANSI code page, so the same key can give different bytes on machines with different
          // code pages.
          license = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(key + "RicketyReleaseSiliconParticularOrbit3DetuneattributebafflerpathogenicitycushionydepredateplacementsetrefabricatingantiochianbikeId5promisingsprintingpunditryPageantemolumentshypertensionimprovisingveiledmockerysymbologyunfavoredstandardizingVirginiaskillsinfoldentestyabsolutismresurgencesoljentchondriticeffortfullycopydateprocurerawedgingbaldnessimpropriatingbridewellbarbarooussquirminessweckflyspeedwitherSideBandshipsvirginlikeliestleptestacademyseleniferoushealdscarceliesonomatopoeiaantedatedmaenadichomotheticouterparishionedfortifyingveterinaryMedlarentrancedtrypsinogenbigbaboonfallalciumbeachingappropriatenessprecisenessowlightdespatchableoeudometerscoopabilitygrossbeakanamorphismAmygdalaseaplanemisreporttransmigratingsternutatoryicyheadconniveddiligentlyrifledophthalmitisunslavingmistransitionclogsinteriorsmarmotsexclusivityoverinterestedkoumistechschellssarcoduskneelingcramphthalmicditheismawkwardlysabotinedfuturologyblakerscopolamineoverindulgedkiddingdictatorsfanboyparaphrenitisnervelessnessdemanganisecoffinsacrarialsurbasementaphonydefamationcementumcommunityuninfringingPropertyproteosomegamablackwashachentachescentricspolymerizingliftoffsPoplarsectionmisterionicThemeprologizeVariablespassionlesslyhumanlypointerspammerswarribustsorptionintroductionappropCurcumascommonuninterestedvoodoosprizefightsresignededendaaccessionaccomplishesmonorticenderonivoricEndsubconsciousnegativenessfatesretroussereductionsholdersoutfaceslunarianforewonemaidservantdancyspleenfulrailfanstetchysynthetizerstornadoDetailosseinourspundicehordelikemilkfishbtouchdownmucronatedpannyelasthamartermousetrapsnodosegaptoothedTopErroreChildbedyogurtsplottyFractionalinjelemonadepopgunshypnosisdisputecapercailzieteetototalitymanetissueFlacremissnakedlysewersabeladikachimeralesurbicballoonmokeclimaxprodromaldoublinzinciferousbaneberriesfibbingramonspassivenessSelectioncoguardianshippolyzoaryFooterpsychrometrichalideDiscussionconstellatedtenancychoiceFireFlyseptifragalapocachystyfestivalscratchinesstalediblegagedmarriedpermanentlyhydrochloriteantediluvialfitableblastedprematurenessventureslexigraphicpagandommetalwareSParseletalunrewardedheadstringimbricatingonwardszebramiddleriggingstomodaeumgringogonzelopesriteousuptimeloxodromicsportswomanhoodcoenobiteundislodgingambassadorialplasterettedimmishpriestedlaughinglyaccordantlysubshrubbyriseGrumoseundeliveredsucculencymountedpreacquaintedtailmennecropotenceschoolgirlinessindecomposabilitynormotensiveinterosculatesadderhyperaphiaunperturbedcavilsaurofluorescentunproductividedondoutetphonometereyotswimmingnessskeinsoddmentcatechiserdingwultytatounbecomingenealogistembryophyticalserradexiandylithaddaxesanticlericstelsolutianovercostsdiabolodixieunsubscribedemissariessignationdownswingedmoorcrofteIndulinegarishshithisdoberphimosishygienicsoutbidhookerminaculousclagzastrugasmasteuchreunurtureHoneybunveozotepriggisherspreboardD2trompInitialredtailsslammingtowhalganinniphatepyresisgallybaggersdealbatetrigiklubsuffisseretaltityretmournfulnessunworthinessnoncoloredoratorheppelyhuckingprofusenessintendantstarchilyoarywallowinghemodiafiltrationwaisteddisheverpollistupSpendthriftskilimsidriversassemblenondevotedpecopterdoublureredemptoryparted"));
          // The runtime path requires the licensed instance to be an Rshell, and the cast throws
          // if it is not. The saved key is copied onto that instance so it keeps the runtime
          // license string it was created with.
          Rshell h = (Rshell)instance;
          h.RuntimeLicense = key;
        }
        // This test passes exactly when a saved key was found, because a constructor call never
        // yields null. Only then does the runtime path return here. Otherwise, control falls
        // through to the design-time lookup below.
        if (license != null) {
          return license;
        }
      }
      string savedKey = null;
      try {
        // The number passed here is the same one EditValue passes to the base editor, so this
        // provider and the about editor ask for the same entry. Any failure in the lookup is
        // ignored, and savedKey stays null. The error code written through ref is not read
        // afterwards.
        savedKey = FileTransfer.LicenseKeyLookup.GetSavedKey(21, type, ref error);
      }
      catch (Exception) {
      }
      // The key is stored in the context only when the lookup produced one. This lets a later
      // runtime call read it back through GetSavedLicenseKey.
      if (savedKey != null) {
        context.SetSavedLicenseKey(type, savedKey);
      }
      // This is reached in design-time mode, and in runtime mode when no key was saved. It always
      // returns a license object built without key bytes, whether or not a key was found or
      // stored.
      return new FileTransfer.LicenseInfo(null);
    }
  }
  #endregion

  #region AboutTypeEditor
  /// <summary>
  /// This is hidden from COM callers. It is only meant for the Windows Forms designer's property
  /// grid.
  /// </summary>
  [ComVisible(false)]
  /// <exclude/>
  public class AboutRshellTypeEditor : FileTransfer.TypeEditorBase {
    #region Methods
    # region EditValue
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // The base editor does the work. The number selects which component's about box it shows and
      // matches the value used by the license lookup.
      var result = EditValue(21, context, provider, value);
      return result;
    }
    #endregion

    #endregion

  }
  #endregion
}
