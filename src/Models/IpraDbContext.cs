/*
 * Describes an Entity Framework Core model over a PostgreSQL database, reached through the Npgsql
 * provider. The constructor takes options built elsewhere, and the DbSet properties are the direct
 * query entry points for a subset of the mapped tables and views. OnModelCreating configures a
 * much larger set of entity types: key constraint names, table and view names, and the foreign-key
 * relationships between dependents and their lookup or parent rows. EF builds the model once per
 * context type, caches it and reuses it for later instances. Fluent calls here take precedence
 * over data annotations on the entity classes. OnModelCreatingPartial runs last, so another part
 * of this partial class can add to or override any setting made here.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace ipra.Models
{
    public partial class IpraDbContext : DbContext
    {
        /// <summary>
        /// The options carry the provider and the connection settings, and handing them to the
        /// DbContext base is the only way this context receives them in the code shown. The generic
        /// DbContextOptions&lt;IpraDbContext&gt; form lets a dependency-injection container resolve
        /// options registered for this context type in particular. Options registered for some
        /// other context therefore do not satisfy this constructor.
        /// </summary>
        public IpraDbContext(DbContextOptions<IpraDbContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Each DbSet is a queryable, trackable entry point for one entity type. When neither a
        /// Table attribute nor a ToTable call overrides it, EF also uses the property name as the
        /// default table name. Types configured in OnModelCreating but given no property here, such
        /// as Ipra, Persons or HelpItems, are still in the model. They are reached through
        /// Set&lt;T&gt;() or through navigation properties.
        /// </summary>
        public virtual DbSet<AccountingPeriods> AccountingPeriods { get; set; }
        /// <summary>
        /// OnModelCreating also calls ToTable("DicCitizenships") for this type, so renaming this
        /// property would not move queries to another table.
        /// </summary>
        public virtual DbSet<DicCitizenships> DicCitizenships { get; set; }
        public virtual DbSet<DicCultureOrganizationKinds> DicCultureOrganizationKinds { get; set; }
        /// <summary>
        /// DicDisabilityCauses carries a Table attribute and also gets a ToTable call below, and
        /// both name the same table. If they ever disagree, the fluent call in OnModelCreating
        /// wins.
        /// </summary>
        public virtual DbSet<DicDisabilityCauses> DicDisabilityCauses { get; set; }
        public virtual DbSet<DicDisabilityGroups> DicDisabilityGroups { get; set; }
        public virtual DbSet<DicDistricts> DicDistricts { get; set; }
        public virtual DbSet<DicEducationOrganizationKinds> DicEducationOrganizationKinds { get; set; }
        public virtual DbSet<DicExecutorKinds> DicExecutorKinds { get; set; }
        public virtual DbSet<DicExecutors> DicExecutors { get; set; }
        public virtual DbSet<DicGradeLifeRestrictions> DicGradeLifeRestrictions { get; set; }
        /// <summary>
        /// Queries through this set go to dic_grade_rehab_results, not to a table named after the
        /// property, because ToTable below overrides the name. Npgsql quotes identifiers, so letter
        /// case in table names must match the database exactly.
        /// </summary>
        public virtual DbSet<DicGradeRehabResults> DicGradeRehabResults { get; set; }
        public virtual DbSet<DicGroupTsrs> DicGroupTsrs { get; set; }
        public virtual DbSet<DicHelpCategorys> DicHelpCategorys { get; set; }
        /// <summary>
        /// DicIndexRepSubRazd100 is the only DicIndexRepSubRazd type with a DbSet. The other types
        /// of that family configured below are reached only through Set&lt;T&gt;() or through the
        /// Indexrepsubrazd navigations on the report entities.
        /// </summary>
        public virtual DbSet<DicIndexRepSubRazd100> DicIndexRepSubRazd100 { get; set; }
        /// <summary>
        /// OnModelCreating gives DicLaborKinds an empty configuration block, so its key, table name
        /// and columns come entirely from conventions and any attributes on the class.
        /// </summary>
        public virtual DbSet<DicLaborKinds> DicLaborKinds { get; set; }
        public virtual DbSet<DicMedicalOrganizationKinds> DicMedicalOrganizationKinds { get; set; }
        public virtual DbSet<DicOiv> DicOiv { get; set; }
        public virtual DbSet<DicPersonAddressTypes> DicPersonAddressTypes { get; set; }
        public virtual DbSet<DicPersonDocTypes> DicPersonDocTypes { get; set; }
        public virtual DbSet<DicPlaceKinds> DicPlaceKinds { get; set; }
        public virtual DbSet<DicPlaceTypes> DicPlaceTypes { get; set; }
        public virtual DbSet<DicPropertyFormOrgs> DicPropertyFormOrgs { get; set; }
        public virtual DbSet<DicPropertyForms> DicPropertyForms { get; set; }
        public virtual DbSet<DicRecipientTypes> DicRecipientTypes { get; set; }
        public virtual DbSet<DicRegions> DicRegions { get; set; }
        /// <summary>
        /// This set reads and writes the table dic_rehab_event_execute_results, which is set by
        /// ToTable below. That name differs from the property name, so the property name is not the
        /// table name here.
        /// </summary>
        public virtual DbSet<DicRehabEventExecuteResults> DicRehabEventExecuteResults { get; set; }
        public virtual DbSet<DicRehabEventSubtypes> DicRehabEventSubtypes { get; set; }
        public virtual DbSet<DicRehabEventTypes> DicRehabEventTypes { get; set; }
        public virtual DbSet<DicRehabPotentials> DicRehabPotentials { get; set; }
        public virtual DbSet<DicRehabPrognozs> DicRehabPrognozs { get; set; }
        public virtual DbSet<DicRoles> DicRoles { get; set; }
        public virtual DbSet<DicSectionTypes> DicSectionTypes { get; set; }
        public virtual DbSet<DicSocProtectOrganizationKinds> DicSocProtectOrganizationKinds { get; set; }
        public virtual DbSet<DicSportOrganizationKinds> DicSportOrganizationKinds { get; set; }
        public virtual DbSet<DicStatuses> DicStatuses { get; set; }
        public virtual DbSet<DicTerritorySubjects> DicTerritorySubjects { get; set; }
        public virtual DbSet<DicTsrs> DicTsrs { get; set; }
        public virtual DbSet<DicUnits> DicUnits { get; set; }
        public virtual DbSet<DicUsers> DicUsers { get; set; }
        /// <summary>
        /// Inp2022 is declared keyless below. Queries through this set return rows that EF never
        /// tracks, and SaveChanges cannot insert, update or delete them.
        /// </summary>
        public virtual DbSet<Inp2022> Inp2022 { get; set; }
        /// <summary>
        /// OnModelCreating sets nothing for Props_app, so its table name comes from this property
        /// unless the class carries a Table attribute, and its key comes from conventions or
        /// attributes.
        /// </summary>
        public virtual DbSet<Props_app> Props_app { get; set; }
        /// <summary>
        /// Each ReportRazdel set is configured below with links to an accounting period, an
        /// executor and a modifying user, plus a section-specific lookup for most of them. All of
        /// these links use ClientSetNull, so deleting a referenced row never cascades into report
        /// rows.
        /// </summary>
        public virtual DbSet<ReportRazdel100> ReportRazdel100 { get; set; }
        public virtual DbSet<ReportRazdel110> ReportRazdel110 { get; set; }
        public virtual DbSet<ReportRazdel120> ReportRazdel120 { get; set; }
        public virtual DbSet<ReportRazdel130> ReportRazdel130 { get; set; }
        public virtual DbSet<ReportRazdel140> ReportRazdel140 { get; set; }
        public virtual DbSet<ReportRazdel2> ReportRazdel2 { get; set; }
        public virtual DbSet<ReportRazdel3> ReportRazdel3 { get; set; }
        public virtual DbSet<ReportRazdel31> ReportRazdel31 { get; set; }
        public virtual DbSet<ReportRazdel32> ReportRazdel32 { get; set; }
        public virtual DbSet<ReportRazdel33> ReportRazdel33 { get; set; }
        public virtual DbSet<ReportRazdel34> ReportRazdel34 { get; set; }
        public virtual DbSet<ReportRazdel35> ReportRazdel35 { get; set; }
        public virtual DbSet<ReportRazdel40> ReportRazdel40 { get; set; }
        public virtual DbSet<ReportRazdel41> ReportRazdel41 { get; set; }
        public virtual DbSet<ReportRazdel50> ReportRazdel50 { get; set; }
        public virtual DbSet<ReportRazdel60> ReportRazdel60 { get; set; }
        public virtual DbSet<ReportRazdel70> ReportRazdel70 { get; set; }
        public virtual DbSet<ReportRazdel80> ReportRazdel80 { get; set; }
        public virtual DbSet<ReportRazdel90> ReportRazdel90 { get; set; }
        /// <summary>
        /// Each ReportSubjectRazdel set is configured below with links to an accounting period, a
        /// modifying user and a region, plus one section-specific lookup. All of these links use
        /// ClientSetNull, so report rows block or detach rather than vanish when a lookup row is
        /// deleted.
        /// </summary>
        public virtual DbSet<ReportSubjectRazdel10> ReportSubjectRazdel10 { get; set; }
        public virtual DbSet<ReportSubjectRazdel100> ReportSubjectRazdel100 { get; set; }
        public virtual DbSet<ReportSubjectRazdel101> ReportSubjectRazdel101 { get; set; }
        public virtual DbSet<ReportSubjectRazdel20> ReportSubjectRazdel20 { get; set; }
        public virtual DbSet<ReportSubjectRazdel21> ReportSubjectRazdel21 { get; set; }
        public virtual DbSet<ReportSubjectRazdel30> ReportSubjectRazdel30 { get; set; }
        public virtual DbSet<ReportSubjectRazdel40> ReportSubjectRazdel40 { get; set; }
        public virtual DbSet<ReportSubjectRazdel41> ReportSubjectRazdel41 { get; set; }
        public virtual DbSet<ReportSubjectRazdel42> ReportSubjectRazdel42 { get; set; }
        public virtual DbSet<ReportSubjectRazdel43> ReportSubjectRazdel43 { get; set; }
        public virtual DbSet<ReportSubjectRazdel431> ReportSubjectRazdel431 { get; set; }
        public virtual DbSet<ReportSubjectRazdel44> ReportSubjectRazdel44 { get; set; }
        public virtual DbSet<ReportSubjectRazdel50> ReportSubjectRazdel50 { get; set; }
        public virtual DbSet<ReportSubjectRazdel51> ReportSubjectRazdel51 { get; set; }
        public virtual DbSet<ReportSubjectRazdel52> ReportSubjectRazdel52 { get; set; }
        public virtual DbSet<ReportSubjectRazdel53> ReportSubjectRazdel53 { get; set; }
        public virtual DbSet<ReportSubjectRazdel54> ReportSubjectRazdel54 { get; set; }
        public virtual DbSet<ReportSubjectRazdel55> ReportSubjectRazdel55 { get; set; }
        public virtual DbSet<ReportSubjectRazdel551> ReportSubjectRazdel551 { get; set; }
        public virtual DbSet<ReportSubjectRazdel552> ReportSubjectRazdel552 { get; set; }
        public virtual DbSet<ReportSubjectRazdel553> ReportSubjectRazdel553 { get; set; }
        public virtual DbSet<ReportSubjectRazdel56> ReportSubjectRazdel56 { get; set; }
        public virtual DbSet<ReportSubjectRazdel57> ReportSubjectRazdel57 { get; set; }
        public virtual DbSet<ReportSubjectRazdel60> ReportSubjectRazdel60 { get; set; }
        public virtual DbSet<ReportSubjectRazdel61> ReportSubjectRazdel61 { get; set; }
        public virtual DbSet<ReportSubjectRazdel62> ReportSubjectRazdel62 { get; set; }
        public virtual DbSet<ReportSubjectRazdel70> ReportSubjectRazdel70 { get; set; }
        public virtual DbSet<ReportSubjectRazdel80> ReportSubjectRazdel80 { get; set; }
        public virtual DbSet<ReportSubjectRazdel90> ReportSubjectRazdel90 { get; set; }
        /// <summary>
        /// OnModelCreating sets nothing for Users_sessions, so its mapping, key included, rests on
        /// conventions and any attributes on the class.
        /// </summary>
        public virtual DbSet<Users_sessions> Users_sessions { get; set; }
        /// <summary>
        /// OnModelCreating calls ToView for several of these V-prefixed types but not for
        /// VHelpitemsAll. Unless attributes on the class say otherwise, EF treats VHelpitemsAll as
        /// an ordinary table named after this property.
        /// </summary>
        public virtual DbSet<VHelpitemsAll> VHelpitemsAll { get; set; }
        /// <summary>
        /// VIpraAll is mapped below to the view V_ipra_All. Migrations do not create or alter that
        /// view, so it must already exist in the database.
        /// </summary>
        public virtual DbSet<VIpraAll> VIpraAll { get; set; }
        /// <summary>
        /// VIpraAllExecutor is both keyless and mapped to a view below, so this set is query-only.
        /// Its rows are never tracked.
        /// </summary>
        public virtual DbSet<VIpraAllExecutor> VIpraAllExecutor { get; set; }
        public virtual DbSet<VRehabeventgroupsAll> VRehabeventgroupsAll { get; set; }
        public virtual DbSet<VTsrAll> VTsrAll { get; set; }
        /// <summary>
        /// VXmlTmpAll reads from the view V_xml_tmp_All. Xml_tmp, the set below, writes to the
        /// table XML_tmp, which is named with upper-case letters that Npgsql quotes exactly.
        /// </summary>
        public virtual DbSet<VXmlTmpAll> VXmlTmpAll { get; set; }
        public virtual DbSet<Xml_tmp> Xml_tmp { get; set; }
        /// <summary>
        /// Xml_zag maps to the table XML_zag rather than to a table named after this property,
        /// because ToTable below overrides the name.
        /// </summary>
        public virtual DbSet<Xml_zag> Xml_zag { get; set; }

        /// <summary>
        /// EF calls this once, while building the model. Each Entity&lt;T&gt; lambda configures one
        /// type, and naming a type here adds it to the model even when no DbSet exists for it. The
        /// order of the blocks does not change the result, except that a later call on the same
        /// setting replaces an earlier one. Relationships are declared from the dependent side with
        /// HasOne/WithMany/HasForeignKey, which also fills the inverse collection on the principal.
        /// Where OnDelete is omitted, EF's convention applies: cascade when the foreign key is
        /// non-nullable, ClientSetNull when it is nullable.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // HasName only sets the primary-key constraint name that migrations use when they
            // create or alter the key. Queries are unaffected, but a name that differs from the
            // live database makes a later migration try to rename the constraint.
            modelBuilder.Entity<AccountingPeriods>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("accounting_periods_pkey");
            });

            // An empty block still registers AdjustableIpra in the model, although no DbSet
            // exposes it. Its table name therefore defaults to the class name, and everything else
            // comes from conventions and attributes.
            modelBuilder.Entity<AdjustableIpra>(entity =>
            {
            });

            // Buros has no DbSet, so this registration and the key name are what bring it into the
            // model explicitly. It can also be reached as the principal of Ipra.BuroNavigation.
            modelBuilder.Entity<Buros>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("buros_pkey");
            });

            // ToTable repeats the name EF would derive from the DbSet property. It pins the
            // mapping, so renaming the DbSet property later cannot silently point queries at
            // another table.
            modelBuilder.Entity<DicCitizenships>(entity =>
            {
                entity.ToTable("DicCitizenships");
            });

            // DicCountys has no DbSet, so without ToTable the table name would come from the class
            // name. The explicit call keeps it fixed at DicCountys. The key constraint name is
            // kept exactly as given so migrations match the existing constraint.
            modelBuilder.Entity<DicCountys>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("oiv_pkey");

                entity.ToTable("DicCountys");
            });

            // Only the primary-key constraint name is configured for DicCultureOrganizationKinds.
            // Its table name comes from the DbSet property, and its columns come from conventions
            // and attributes.
            modelBuilder.Entity<DicCultureOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_culture_organization_kinds_pk");
            });

            // This repeats the Table attribute on the class, which is harmless. The fluent value
            // would win if the two differed.
            modelBuilder.Entity<DicDisabilityCauses>(entity =>
            {
                entity.ToTable("DicDisabilityCauses");
            });

            // This mirrors the Table attribute on DicDisabilityGroups. Both must be changed
            // together, or the fluent value silently wins.
            modelBuilder.Entity<DicDisabilityGroups>(entity =>
            {
                entity.ToTable("DicDisabilityGroups");
            });

            // The P reference is linked through Pid, and its inverse collection is InverseP, so
            // loading either side fixes up the other in memory. OnDelete is not set, so a cascade
            // or a ClientSetNull follows from whether Pid is nullable.
            modelBuilder.Entity<DicDiseaseMainClasses>(entity =>
            {
                // HasConstraintName only affects the foreign-key name in migration DDL. Without
                // it, EF would generate a name of the form FK_{dependent table}_{principal
                // table}_{column}.
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_disease_main_classes_id");
            });

            // Pins the table name to DicDistricts. The DicExecutors.District link below points at
            // this set through its DicExecutors inverse collection.
            modelBuilder.Entity<DicDistricts>(entity =>
            {
                entity.ToTable("DicDistricts");
            });

            // DicEducationLevels has no DbSet, yet it is configured as the principal for
            // ReportRazdel60.Educationlevel. Its P/Pid reference uses the named constraint
            // dic_education_levels_id.
            modelBuilder.Entity<DicEducationLevels>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_education_levels_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_education_levels_id");
            });

            // The P reference here gives no constraint name, so migrations would name it by
            // convention. The rest follows the same P/Pid/InverseP pattern as the other
            // organisation-kind lookups.
            modelBuilder.Entity<DicEducationOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_education_organization_kinds_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid);
            });

            // Only a key constraint name is set. DicExecuteStatuses has no DbSet and is reachable
            // only through Set<T>() or through navigations.
            modelBuilder.Entity<DicExecuteStatuses>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_execute_statuses_pk");
            });

            // DicExecutorKinds gets an explicit table name, a key name and two references. Its P
            // inverse collection is named DicExecutorKinds rather than InverseP, so the
            // principal's collection must keep that name.
            modelBuilder.Entity<DicExecutorKinds>(entity =>
            {
                entity.ToTable("DicExecutorKinds");

                entity.HasKey(e => e.Id)
                    .HasName("dic_executor_kinds_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.DicExecutorKinds)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_executor_kinds_id");

                // ClientSetNull means that when the referenced property-form row is deleted while
                // dependent DicExecutorKinds rows are loaded, EF sets their Propertyform to null
                // before saving. If Propertyform is not nullable, SaveChanges throws instead. Rows
                // that were not loaded are left to the database constraint, which migrations
                // create without a cascade.
                entity.HasOne(d => d.PropertyformNavigation)
                    .WithMany(p => p.DicExecutorKinds)
                    .HasForeignKey(d => d.Propertyform)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Both references on DicExecutorMedMultiProfiles use ClientSetNull. Deleting a medical
            // multi-profile row or the P row therefore never removes these rows through EF.
            modelBuilder.Entity<DicExecutorMedMultiProfiles>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_executor_med_multi_profiles_pk");

                entity.HasOne(d => d.MedicalmultiprofileNavigation)
                    .WithMany(p => p.DicExecutorMedMultiProfiles)
                    .HasForeignKey(d => d.Medicalmultiprofile)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.P)
                    .WithMany(p => p.DicExecutorMedMultiProfiles)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // DicExecutors is the dependent in nine relationships, and none of them sets OnDelete.
            // Each one cascades or uses ClientSetNull depending on whether its foreign-key
            // property is nullable. DicExecutors is also a principal: Ipra, DicUsers,
            // RehabEventExecutes and every ReportRazdel type point back at it.
            modelBuilder.Entity<DicExecutors>(entity =>
            {
                entity.HasOne(d => d.CultureorganizationkindNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.Cultureorganizationkind);

                // This is one of only two links on DicExecutors with a fixed foreign-key
                // constraint name, the other being the P link. Migrations would rename the
                // constraint if this name were removed.
                entity.HasOne(d => d.DistrictNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.District)
                    .HasConstraintName("executors_district_id");

                entity.HasOne(d => d.EducationorganizationkindNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.Educationorganizationkind);

                // The WithMany side names the collection DicExecutors on the accounting-period
                // principal. That collection is distinct from the ReportRazdel collections on the
                // same kind of principal.
                entity.HasOne(d => d.LastaccountingperiodNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.Lastaccountingperiod);

                // This link pairs P with the InverseP collection and is the only link here besides
                // District with a fixed constraint name.
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_executors_id");

                // Propertyform and Propertyformorg are two separate links, each with its own
                // principal collection named DicExecutors. Keeping both prevents EF from merging
                // them into one relationship.
                entity.HasOne(d => d.PropertyformNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.Propertyform);

                entity.HasOne(d => d.PropertyformorgNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.Propertyformorg);

                // Region is the only geographic link on DicExecutors. Queries that filter
                // executors by region can navigate RegionNavigation or use the Region key
                // directly.
                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.Region);

                // The social-protection and sport kinds follow the same pattern as the culture and
                // education kinds above. Each is an optional-by-convention link whose delete
                // behaviour depends on the nullability of its property.
                entity.HasOne(d => d.SocprotectorganizationkindNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.Socprotectorganizationkind);

                entity.HasOne(d => d.SportorganizationkindNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.Sportorganizationkind);
            });

            // The class name DicExecutorsTmp2 does not match the table Dic_Executors_Tmp2, and
            // there is no DbSet. ToTable is therefore what makes queries reach the right table,
            // because quoted identifiers match only by exact spelling and case.
            modelBuilder.Entity<DicExecutorsTmp2>(entity =>
            {
                entity.ToTable("Dic_Executors_Tmp2");

                entity.HasKey(e => e.Id)
                    .HasName("dic_executors_tmp2_pk");
            });

            // Only the key constraint name is configured, grade_life_restrictions_pkey. The table
            // name still comes from the DbSet property DicGradeLifeRestrictions.
            modelBuilder.Entity<DicGradeLifeRestrictions>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("grade_life_restrictions_pkey");
            });

            // Remaps DicGradeRehabResults to the snake_case table dic_grade_rehab_results. Without
            // this line, EF would query a table named after the DbSet property, which Npgsql
            // quotes case-sensitively.
            modelBuilder.Entity<DicGradeRehabResults>(entity =>
            {
                entity.ToTable("dic_grade_rehab_results");
            });

            // Pins DicGroupTsrs to its DbSet-derived name. DicTsrs rows link here through Grouptsr
            // below.
            modelBuilder.Entity<DicGroupTsrs>(entity =>
            {
                entity.ToTable("DicGroupTsrs");
            });

            // The key constraint name keeps its original capitalisation, DicGroups_pkey.
            // Migrations compare names exactly, so the case must stay as written.
            modelBuilder.Entity<DicGroups>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("DicGroups_pkey");
            });

            // DicHelpCategorys is the principal that HelpItems.Helpcategory points at below. Only
            // its key name is configured here.
            modelBuilder.Entity<DicHelpCategorys>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dichelpcategorys_pkey");
            });

            // DicIndexNames serves as the index lookup for ReportRazdel33 through Indexname. No
            // DbSet exposes it.
            modelBuilder.Entity<DicIndexNames>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_index_names_pk");
            });

            // This block and the similar DicIndexRepSubRazd blocks that follow are empty. They
            // register index lookup types that the ReportSubjectRazdel entities point at through
            // Indexrepsubrazdel navigations, with all mapping left to conventions and attributes.
            modelBuilder.Entity<DicIndexRepSubRazd10>(entity =>
            {
            });

            // Although empty, this block is the one for the only index lookup with a DbSet.
            // ReportSubjectRazdel100 and ReportSubjectRazdel101 both point at it through
            // Indexrepsubrazdel100.
            modelBuilder.Entity<DicIndexRepSubRazd100>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd20>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd21>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd30>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd40>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd42>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd43>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd431>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd44>(entity =>
            {
            });

            // DicIndexRepSubRazd50 is the only index lookup in this family with its own outgoing
            // relationship: a Propertyform link with ClientSetNull. Deleting a property form does
            // not cascade into these index rows.
            modelBuilder.Entity<DicIndexRepSubRazd50>(entity =>
            {
                entity.HasOne(d => d.PropertyformNavigation)
                    .WithMany(p => p.DicIndexRepSubRazd50)
                    .HasForeignKey(d => d.Propertyform)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<DicIndexRepSubRazd52>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd551>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd552>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd553>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd70>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd80>(entity =>
            {
            });

            modelBuilder.Entity<DicIndexRepSubRazd90>(entity =>
            {
            });

            // Registered with no settings. DicInvalidCategorys is the principal for
            // ReportRazdel41.Invalidcategory.
            modelBuilder.Entity<DicInvalidCategorys>(entity =>
            {
            });

            // DicInvalidContingents has both a P parent link with a named constraint and a
            // Propertyform link. ReportRazdel90 points at it through Invalidcontingent.
            modelBuilder.Entity<DicInvalidContingents>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_invalid_contingents_pkey");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_invalid_contingents_fkey");

                // Uses ClientSetNull, so deleting a property form leaves these contingent rows in
                // place. Their Propertyform is nulled only if they are loaded, and then only if
                // the property can hold null.
                entity.HasOne(d => d.PropertyformNavigation)
                    .WithMany(p => p.DicInvalidContingents)
                    .HasForeignKey(d => d.Propertyform)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Empty configuration for a type that has a DbSet. Table, key and columns all rest on
            // conventions and attributes.
            modelBuilder.Entity<DicLaborKinds>(entity =>
            {
            });

            // DicMedicalActivityKinds is the lookup behind ReportRazdel50.Medicalactivitykind.
            // Only the key constraint name is fixed here.
            modelBuilder.Entity<DicMedicalActivityKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_medical_activity_kinds_pkey");
            });

            // DicMedicalMultiProfiles is the principal for
            // DicExecutorMedMultiProfiles.Medicalmultiprofile. Only the key constraint name is
            // fixed here.
            modelBuilder.Entity<DicMedicalMultiProfiles>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_medical_multi_profiles_pkey");
            });

            // The P/Pid reference uses the conventional constraint name. The key name is set
            // explicitly as dic_medical_org_pkey.
            modelBuilder.Entity<DicMedicalOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_medical_org_pkey");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid);
            });

            // DicOiv is the principal for both DicUsers.Oiv and Ipra.Oiv. Only its key name is
            // configured.
            modelBuilder.Entity<DicOiv>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_oiv_pk");
            });

            // The person-address and person-doc type lookups below each fix only their key
            // constraint names. PersonAddress.Type and PersonDocs.Type point at them.
            modelBuilder.Entity<DicPersonAddressTypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_person_address_types_pkey");
            });

            modelBuilder.Entity<DicPersonDocTypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_person_doc_types_pkey");
            });

            // Place kind and place type are separate lookups. PersonAddress uses both, through
            // Placekind and Placetype.
            modelBuilder.Entity<DicPlaceKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_place_kinds_pk");
            });

            modelBuilder.Entity<DicPlaceTypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_place_types_pk");
            });

            // DicPropertyFormOrgs backs DicExecutors.Propertyformorg, while DicPropertyForms backs
            // several Propertyform links. They are separate lookups with separate key names.
            modelBuilder.Entity<DicPropertyFormOrgs>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_property_form_orgs_pk");
            });

            modelBuilder.Entity<DicPropertyForms>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_property_forms_pk");
            });

            // DicRecipientTypes is the principal for RecipientOrgs.Recipienttype.
            modelBuilder.Entity<DicRecipientTypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_recipient_types_pk");
            });

            // The County link uses ClientSetNull and a fixed constraint name. Deleting a county
            // never removes regions through EF, and loaded regions would have County set to null
            // if the property allows it.
            modelBuilder.Entity<DicRegions>(entity =>
            {
                entity.HasOne(d => d.CountyNavigation)
                    .WithMany(p => p.DicRegions)
                    .HasForeignKey(d => d.County)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("dic_regions_county_id_fkey");
            });

            // DicRehabDirectionEquipments has a P parent link by convention. ReportRazdel140
            // points at it through Rehabdirectionequipment.
            modelBuilder.Entity<DicRehabDirectionEquipments>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_direction_equipments_pkey");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid);
            });

            // DicRehabDirections is the principal for DicRehabEventTypes.Rehabdirection and
            // ReportRazdel70.Rehabdirection.
            modelBuilder.Entity<DicRehabDirections>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_directions_pk");
            });

            // The table name dic_rehab_event_execute_results differs from the DbSet property name,
            // so ToTable is required for queries to hit the right table. The key constraint name
            // is fixed as well.
            modelBuilder.Entity<DicRehabEventExecuteResults>(entity =>
            {
                entity.ToTable("dic_rehab_event_execute_results");

                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_event_execute_results_pkey");
            });

            // DicRehabEventGroups is the principal for DicRehabEvents.Group,
            // RehabEventGroups.Grouptype and RehabServiceGroups.Grouptype.
            modelBuilder.Entity<DicRehabEventGroups>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_event_groups_pkey");
            });

            // The Type link uses ClientSetNull, so deleting an event type does not cascade to its
            // subtypes through EF.
            modelBuilder.Entity<DicRehabEventSubtypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_event_subtypes_pk");

                entity.HasOne(d => d.TypeNavigation)
                    .WithMany(p => p.DicRehabEventSubtypes)
                    .HasForeignKey(d => d.Type)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // DicRehabEventTypes has two outgoing links, Rehabdirection and RhbType, and neither
            // sets OnDelete. Both follow the convention for their property's nullability.
            modelBuilder.Entity<DicRehabEventTypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_event_types_pk");

                entity.HasOne(d => d.RehabdirectionNavigation)
                    .WithMany(p => p.DicRehabEventTypes)
                    .HasForeignKey(d => d.Rehabdirection);

                entity.HasOne(d => d.RhbTypeNavigation)
                    .WithMany(p => p.DicRehabEventTypes)
                    .HasForeignKey(d => d.RhbType);
            });

            // The Group link uses ClientSetNull. Deleting an event group leaves its DicRehabEvents
            // rows in place.
            modelBuilder.Entity<DicRehabEvents>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_events_pk");

                entity.HasOne(d => d.GroupNavigation)
                    .WithMany(p => p.DicRehabEvents)
                    .HasForeignKey(d => d.Group)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // DicRehabPotentials and DicRehabPrognozs below are the principals for
            // Ipra.Rehabpotential and Ipra.Rehabprognoz.
            modelBuilder.Entity<DicRehabPotentials>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_potentials_pkey");
            });

            modelBuilder.Entity<DicRehabPrognozs>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_prognozs_pkey");
            });

            // DicRoles backs DicUsers.Role, which uses ClientSetNull. Deleting a role never
            // removes users through EF.
            modelBuilder.Entity<DicRoles>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_roles_pkey");
            });

            // Empty block. DicSectionTypes has a DbSet and is the principal for
            // RehabEventSections.Type.
            modelBuilder.Entity<DicSectionTypes>(entity =>
            {
            });

            // The P/Pid/InverseP link has no constraint name, which matches the education and
            // medical organisation-kind lookups.
            modelBuilder.Entity<DicSocProtectOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_soc_protect_organization_kinds_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid);
            });

            // DicSportOrganizationKinds is referenced by DicExecutors, ReportRazdel35 and
            // ReportSubjectRazdel57.
            modelBuilder.Entity<DicSportOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_sport_organization_kinds_pk");
            });

            // DicStatuses backs Ipra.Status, which has a fixed constraint name and ClientSetNull.
            // RehabEventExecutes.Status points at a status principal as well.
            modelBuilder.Entity<DicStatuses>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_statuses_pkey");
            });

            // The key constraint name is kept exactly as given. Changing it would make migrations
            // emit a rename against the live database.
            modelBuilder.Entity<DicTerritorySubjects>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("d_ter");
            });

            // DicTsrs pins its table name, fixes its key name and links to a group through
            // Grouptsr with ClientSetNull.
            modelBuilder.Entity<DicTsrs>(entity =>
            {
                entity.ToTable("DicTsrs");

                entity.HasKey(e => e.Id)
                    .HasName("dictsrs_pk");

                entity.HasOne(d => d.GrouptsrNavigation)
                    .WithMany(p => p.DicTsrs)
                    .HasForeignKey(d => d.Grouptsr)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // DicUnits is the principal for Tsrtypes.Unit, which uses ClientSetNull.
            modelBuilder.Entity<DicUnits>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_units_pkey");
            });

            // DicUsers has four outgoing links. Region and Role use ClientSetNull, while Executor
            // and Oiv follow the nullability convention. DicUsers is also the principal for
            // Ipra.Tuser, the XML tables and the modifying-user link on every report type.
            modelBuilder.Entity<DicUsers>(entity =>
            {
                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.DicUsers)
                    .HasForeignKey(d => d.Executor);

                entity.HasOne(d => d.OivNavigation)
                    .WithMany(p => p.DicUsers)
                    .HasForeignKey(d => d.Oiv);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.DicUsers)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RoleNavigation)
                    .WithMany(p => p.DicUsers)
                    .HasForeignKey(d => d.Role)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // The H link through Hid pairs with the InverseH collection and uses ClientSetNull.
            // Divisions has no DbSet.
            modelBuilder.Entity<Divisions>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("divisions_pkey");

                entity.HasOne(d => d.H)
                    .WithMany(p => p.InverseH)
                    .HasForeignKey(d => d.Hid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // HelpItems links to a help category and to P with ClientSetNull, and to a rehab
            // execute record by convention. Deleting a RehabEventExecutes row may therefore
            // cascade into help items if Rehabexecute is non-nullable.
            modelBuilder.Entity<HelpItems>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("helpitems_pkey");

                entity.HasOne(d => d.HelpcategoryNavigation)
                    .WithMany(p => p.HelpItems)
                    .HasForeignKey(d => d.Helpcategory)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.P)
                    .WithMany(p => p.HelpItems)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RehabexecuteNavigation)
                    .WithMany(p => p.HelpItems)
                    .HasForeignKey(d => d.Rehabexecute);
            });

            // HasNoKey makes Inp2022 a keyless type: EF returns its rows from queries but never
            // tracks, inserts, updates or deletes them.
            modelBuilder.Entity<Inp2022>(entity =>
            {
                entity.HasNoKey();
            });

            // Ipra is the dependent in eighteen relationships configured here. ClientSetNull is
            // set on County, Disabilitygroup, ExecutorP, Oiv, Person, Region, Status and Tuser.
            // The others, Disabilitycause among them, follow the nullability convention. The Ipra
            // collections that the lookup classes initialise empty are the inverse sides of these
            // links.
            modelBuilder.Entity<Ipra>(entity =>
            {
                entity.HasOne(d => d.BuroNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Buro);

                entity.HasOne(d => d.CountyNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.County)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.DetailsadjustableNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Detailsadjustable);

                // No OnDelete is set here, unlike the Disabilitygroup link below. Deleting a
                // disability-cause row could therefore cascade to Ipra rows if Disabilitycause is
                // non-nullable.
                entity.HasOne(d => d.DisabilitycauseNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Disabilitycause);

                entity.HasOne(d => d.DisabilitygroupNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Disabilitygroup)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                // Ipra reaches executor records through two separate links. The inverse
                // collections IpraExecutorNavigation and IpraExecutorP must stay distinct, or EF
                // cannot tell the two relationships apart.
                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.IpraExecutorNavigation)
                    .HasForeignKey(d => d.Executor)
                    .HasConstraintName("fk_ipra_dic_executors");

                // ExecutorPid is a second executor reference with ClientSetNull. Deleting the
                // referenced row never removes Ipra rows, and the link does not interfere with the
                // Executor link above.
                entity.HasOne(d => d.ExecutorP)
                    .WithMany(p => p.IpraExecutorP)
                    .HasForeignKey(d => d.ExecutorPid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                // The H link through Hid pairs with an InverseH collection on the principal.
                // OnDelete is not set.
                entity.HasOne(d => d.H)
                    .WithMany(p => p.InverseH)
                    .HasForeignKey(d => d.Hid);

                entity.HasOne(d => d.LiferestrictionsNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Liferestrictions);

                entity.HasOne(d => d.OivNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Oiv)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                // The Person link has a fixed constraint name and uses ClientSetNull. Deleting a
                // person with loaded Ipra rows nulls their Person when the property allows it and
                // throws when it does not.
                entity.HasOne(d => d.PersonNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Person)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_persons");

                entity.HasOne(d => d.RecipientNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Recipient);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RehabpotentialNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Rehabpotential);

                entity.HasOne(d => d.RehabprognozNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Rehabprognoz);

                // Representative is a separate link from Person, so an Ipra row can name a
                // representative without affecting its person link.
                entity.HasOne(d => d.RepresentativeNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Representative);

                // The Status link has a fixed constraint name and uses ClientSetNull, so removing
                // a status never deletes Ipra rows.
                entity.HasOne(d => d.StatusNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Status)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_dic_statuses");

                // Tuser links each Ipra row to a DicUsers row with ClientSetNull. The same Tuser
                // pattern appears on Xml_tmp and Xml_zag.
                entity.HasOne(d => d.TuserNavigation)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.Tuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // LifeRestrictions has seven outgoing links, none with OnDelete. Each inverse
            // collection carries its own name, which keeps the links separate relationships even
            // where they share a principal type.
            modelBuilder.Entity<LifeRestrictions>(entity =>
            {
                entity.HasOne(d => d.BehaviorcontrolNavigation)
                    .WithMany(p => p.LifeRestrictionsBehaviorcontrolNavigation)
                    .HasForeignKey(d => d.Behaviorcontrol);

                entity.HasOne(d => d.CommunicationNavigation)
                    .WithMany(p => p.LifeRestrictionsCommunicationNavigation)
                    .HasForeignKey(d => d.Communication);

                entity.HasOne(d => d.LearnNavigation)
                    .WithMany(p => p.LifeRestrictionsLearnNavigation)
                    .HasForeignKey(d => d.Learn);

                entity.HasOne(d => d.MovingNavigation)
                    .WithMany(p => p.LifeRestrictionsMovingNavigation)
                    .HasForeignKey(d => d.Moving);

                entity.HasOne(d => d.OrientationNavigation)
                    .WithMany(p => p.LifeRestrictionsOrientationNavigation)
                    .HasForeignKey(d => d.Orientation);

                entity.HasOne(d => d.SelfcareNavigation)
                    .WithMany(p => p.LifeRestrictionsSelfcareNavigation)
                    .HasForeignKey(d => d.Selfcare);

                entity.HasOne(d => d.WorkNavigation)
                    .WithMany(p => p.LifeRestrictionsWorkNavigation)
                    .HasForeignKey(d => d.Work);
            });

            // NonRecommLaborKinds has nineteen outgoing links. Only P sets OnDelete, to
            // ClientSetNull. The other eighteen have individually named inverse collections so EF
            // treats each as its own relationship.
            modelBuilder.Entity<NonRecommLaborKinds>(entity =>
            {
                entity.HasOne(d => d.BloodandimmuneNavigation)
                    .WithMany(p => p.NonRecommLaborKindsBloodandimmuneNavigation)
                    .HasForeignKey(d => d.Bloodandimmune);

                entity.HasOne(d => d.BloodcirculationNavigation)
                    .WithMany(p => p.NonRecommLaborKindsBloodcirculationNavigation)
                    .HasForeignKey(d => d.Bloodcirculation);

                entity.HasOne(d => d.BottomlimbsNavigation)
                    .WithMany(p => p.NonRecommLaborKindsBottomlimbsNavigation)
                    .HasForeignKey(d => d.Bottomlimbs);

                entity.HasOne(d => d.DigestiveNavigation)
                    .WithMany(p => p.NonRecommLaborKindsDigestiveNavigation)
                    .HasForeignKey(d => d.Digestive);

                entity.HasOne(d => d.DysfunctiondigestiveNavigation)
                    .WithMany(p => p.NonRecommLaborKindsDysfunctiondigestiveNavigation)
                    .HasForeignKey(d => d.Dysfunctiondigestive);

                entity.HasOne(d => d.DysfunctionexcretoryNavigation)
                    .WithMany(p => p.NonRecommLaborKindsDysfunctionexcretoryNavigation)
                    .HasForeignKey(d => d.Dysfunctionexcretory);

                entity.HasOne(d => d.DysfunctionrespiratoryNavigation)
                    .WithMany(p => p.NonRecommLaborKindsDysfunctionrespiratoryNavigation)
                    .HasForeignKey(d => d.Dysfunctionrespiratory);

                entity.HasOne(d => d.ExcretoryNavigation)
                    .WithMany(p => p.NonRecommLaborKindsExcretoryNavigation)
                    .HasForeignKey(d => d.Excretory);

                entity.HasOne(d => d.HearingNavigation)
                    .WithMany(p => p.NonRecommLaborKindsHearingNavigation)
                    .HasForeignKey(d => d.Hearing);

                entity.HasOne(d => d.IntellectNavigation)
                    .WithMany(p => p.NonRecommLaborKindsIntellectNavigation)
                    .HasForeignKey(d => d.Intellect);

                entity.HasOne(d => d.LingualNavigation)
                    .WithMany(p => p.NonRecommLaborKindsLingualNavigation)
                    .HasForeignKey(d => d.Lingual);

                entity.HasOne(d => d.MetabolismNavigation)
                    .WithMany(p => p.NonRecommLaborKindsMetabolismNavigation)
                    .HasForeignKey(d => d.Metabolism);

                // P is the one link here with ClientSetNull. Deleting the P row never removes
                // these rows through EF.
                entity.HasOne(d => d.P)
                    .WithMany(p => p.NonRecommLaborKinds)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RespiratoryNavigation)
                    .WithMany(p => p.NonRecommLaborKindsRespiratoryNavigation)
                    .HasForeignKey(d => d.Respiratory);

                entity.HasOne(d => d.SkinNavigation)
                    .WithMany(p => p.NonRecommLaborKindsSkinNavigation)
                    .HasForeignKey(d => d.Skin);

                entity.HasOne(d => d.UpperlimbsNavigation)
                    .WithMany(p => p.NonRecommLaborKindsUpperlimbsNavigation)
                    .HasForeignKey(d => d.Upperlimbs);

                entity.HasOne(d => d.VisionNavigation)
                    .WithMany(p => p.NonRecommLaborKindsVisionNavigation)
                    .HasForeignKey(d => d.Vision);

                entity.HasOne(d => d.VisionandhearingNavigation)
                    .WithMany(p => p.NonRecommLaborKindsVisionandhearingNavigation)
                    .HasForeignKey(d => d.Visionandhearing);

                entity.HasOne(d => d.WheelchairNavigation)
                    .WithMany(p => p.NonRecommLaborKindsWheelchairNavigation)
                    .HasForeignKey(d => d.Wheelchair);
            });

            // PersonAddress has six links. P and Type use ClientSetNull, and District, Placekind,
            // Placetype and Territorysubject follow the nullability convention.
            modelBuilder.Entity<PersonAddress>(entity =>
            {
                entity.HasOne(d => d.DistrictNavigation)
                    .WithMany(p => p.PersonAddress)
                    .HasForeignKey(d => d.District);

                entity.HasOne(d => d.P)
                    .WithMany(p => p.PersonAddress)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.PlacekindNavigation)
                    .WithMany(p => p.PersonAddress)
                    .HasForeignKey(d => d.Placekind);

                entity.HasOne(d => d.PlacetypeNavigation)
                    .WithMany(p => p.PersonAddress)
                    .HasForeignKey(d => d.Placetype);

                entity.HasOne(d => d.TerritorysubjectNavigation)
                    .WithMany(p => p.PersonAddress)
                    .HasForeignKey(d => d.Territorysubject);

                entity.HasOne(d => d.TypeNavigation)
                    .WithMany(p => p.PersonAddress)
                    .HasForeignKey(d => d.Type)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // The Type link uses ClientSetNull, so deleting a document type does not cascade to
            // stored person documents.
            modelBuilder.Entity<PersonDocs>(entity =>
            {
                entity.HasOne(d => d.TypeNavigation)
                    .WithMany(p => p.PersonDocs)
                    .HasForeignKey(d => d.Type)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // The P link uses ClientSetNull, so deleting the P row never removes phone rows
            // through EF.
            modelBuilder.Entity<PersonPhones>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.PersonPhones)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Persons links to a citizenship with a fixed constraint name and to an identity
            // document. Neither sets OnDelete.
            modelBuilder.Entity<Persons>(entity =>
            {
                entity.HasOne(d => d.CitizenshipNavigation)
                    .WithMany(p => p.Persons)
                    .HasForeignKey(d => d.Citizenship)
                    .HasConstraintName("fk_persons_citizenship");

                entity.HasOne(d => d.IdentitydocNavigation)
                    .WithMany(p => p.Persons)
                    .HasForeignKey(d => d.Identitydoc);
            });

            // PrognozResults has ten links. Only P uses ClientSetNull, and the nine forecast-area
            // links each have their own inverse collection so they stay separate relationships.
            modelBuilder.Entity<PrognozResults>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("prognoz_results_pkey");

                entity.HasOne(d => d.BehaviorcontrolNavigation)
                    .WithMany(p => p.PrognozResultsBehaviorcontrolNavigation)
                    .HasForeignKey(d => d.Behaviorcontrol);

                entity.HasOne(d => d.CommunicateNavigation)
                    .WithMany(p => p.PrognozResultsCommunicateNavigation)
                    .HasForeignKey(d => d.Communicate);

                entity.HasOne(d => d.FunccompensationNavigation)
                    .WithMany(p => p.PrognozResultsFunccompensationNavigation)
                    .HasForeignKey(d => d.Funccompensation);

                entity.HasOne(d => d.FuncrecoveryNavigation)
                    .WithMany(p => p.PrognozResultsFuncrecoveryNavigation)
                    .HasForeignKey(d => d.Funcrecovery);

                entity.HasOne(d => d.LearningNavigation)
                    .WithMany(p => p.PrognozResultsLearningNavigation)
                    .HasForeignKey(d => d.Learning);

                entity.HasOne(d => d.MoveindependentlyNavigation)
                    .WithMany(p => p.PrognozResultsMoveindependentlyNavigation)
                    .HasForeignKey(d => d.Moveindependently);

                entity.HasOne(d => d.OrientateNavigation)
                    .WithMany(p => p.PrognozResultsOrientateNavigation)
                    .HasForeignKey(d => d.Orientate);

                entity.HasOne(d => d.P)
                    .WithMany(p => p.PrognozResults)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SelfserviceNavigation)
                    .WithMany(p => p.PrognozResultsSelfserviceNavigation)
                    .HasForeignKey(d => d.Selfservice);

                entity.HasOne(d => d.WorkNavigation)
                    .WithMany(p => p.PrognozResultsWorkNavigation)
                    .HasForeignKey(d => d.Work);
            });

            // RecipientOrgs fixes the key name dic_recipient_orgs_pk and links to a recipient type
            // by convention.
            modelBuilder.Entity<RecipientOrgs>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_recipient_orgs_pk");

                entity.HasOne(d => d.RecipienttypeNavigation)
                    .WithMany(p => p.RecipientOrgs)
                    .HasForeignKey(d => d.Recipienttype);
            });

            // The P link uses ClientSetNull, so recommended labour conditions survive deletion of
            // the P row in EF.
            modelBuilder.Entity<RecommLaborConditions>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.RecommLaborConditions)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // RehabEventExecutes links to users twice, as Createuser and Modifyuser, with
            // separately named inverse collections. Createuser and Status use ClientSetNull, while
            // Executor, Modifyuser, Result, Subtype and Type follow the convention.
            modelBuilder.Entity<RehabEventExecutes>(entity =>
            {
                entity.HasOne(d => d.CreateuserNavigation)
                    .WithMany(p => p.RehabEventExecutesCreateuserNavigation)
                    .HasForeignKey(d => d.Createuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.RehabEventExecutes)
                    .HasForeignKey(d => d.Executor);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.RehabEventExecutesModifyuserNavigation)
                    .HasForeignKey(d => d.Modifyuser);

                entity.HasOne(d => d.ResultNavigation)
                    .WithMany(p => p.RehabEventExecutes)
                    .HasForeignKey(d => d.Result);

                entity.HasOne(d => d.StatusNavigation)
                    .WithMany(p => p.RehabEventExecutes)
                    .HasForeignKey(d => d.Status)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SubtypeNavigation)
                    .WithMany(p => p.RehabEventExecutes)
                    .HasForeignKey(d => d.Subtype);

                entity.HasOne(d => d.TypeNavigation)
                    .WithMany(p => p.RehabEventExecutes)
                    .HasForeignKey(d => d.Type);
            });

            // RehabEventGroups uses ClientSetNull on Grouptype and P. Rehabexecute follows the
            // convention, so deleting an execute record can cascade here if that property is
            // non-nullable.
            modelBuilder.Entity<RehabEventGroups>(entity =>
            {
                entity.HasOne(d => d.GrouptypeNavigation)
                    .WithMany(p => p.RehabEventGroups)
                    .HasForeignKey(d => d.Grouptype)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.P)
                    .WithMany(p => p.RehabEventGroups)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RehabexecuteNavigation)
                    .WithMany(p => p.RehabEventGroups)
                    .HasForeignKey(d => d.Rehabexecute);
            });

            // RehabEventMedSectionDop, the profile and social Dop types and RehabEventSections
            // each link to P with ClientSetNull. Deleting the P row never removes them through EF.
            modelBuilder.Entity<RehabEventMedSectionDop>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.RehabEventMedSectionDop)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<RehabEventProfSectionDop>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.RehabEventProfSectionDop)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // RehabEventSections links both to P and to a section type with ClientSetNull.
            modelBuilder.Entity<RehabEventSections>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.RehabEventSections)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.TypeNavigation)
                    .WithMany(p => p.RehabEventSections)
                    .HasForeignKey(d => d.Type)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<RehabEventSocSectionDop>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.RehabEventSocSectionDop)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // RehabServiceGroups mirrors RehabEventGroups: ClientSetNull on Grouptype and P,
            // convention on Rehabexecute. It also sets a key constraint name.
            modelBuilder.Entity<RehabServiceGroups>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("rehab_service_groups_pk");

                entity.HasOne(d => d.GrouptypeNavigation)
                    .WithMany(p => p.RehabServiceGroups)
                    .HasForeignKey(d => d.Grouptype)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.P)
                    .WithMany(p => p.RehabServiceGroups)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RehabexecuteNavigation)
                    .WithMany(p => p.RehabServiceGroups)
                    .HasForeignKey(d => d.Rehabexecute);
            });

            // RepPersons links to documents twice, as Authoritydoc and Identitydoc. The two links
            // have distinct inverse collection names so each stays its own relationship, and
            // Citizenship has a fixed constraint name.
            modelBuilder.Entity<RepPersons>(entity =>
            {
                entity.HasOne(d => d.AuthoritydocNavigation)
                    .WithMany(p => p.RepPersonsAuthoritydocNavigation)
                    .HasForeignKey(d => d.Authoritydoc);

                entity.HasOne(d => d.CitizenshipNavigation)
                    .WithMany(p => p.RepPersons)
                    .HasForeignKey(d => d.Citizenship)
                    .HasConstraintName("fk_reppersons_citizenship");

                entity.HasOne(d => d.IdentitydocNavigation)
                    .WithMany(p => p.RepPersonsIdentitydocNavigation)
                    .HasForeignKey(d => d.Identitydoc);
            });

            // ReportRazdel100 uses ClientSetNull on all four of its links: accounting period,
            // disease main class, executor and modifying user. A report row therefore blocks
            // deletion of a referenced lookup at the database rather than being removed with it.
            modelBuilder.Entity<ReportRazdel100>(entity =>
            {
                // Example: if a loaded ReportRazdel100 row points at accounting period 5 and that
                // period is deleted, EF sets Accountingperiod to null on save. If the property is
                // a non-nullable int, SaveChanges throws instead.
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel100)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.DiseasemainclassNavigation)
                    .WithMany(p => p.ReportRazdel100)
                    .HasForeignKey(d => d.Diseasemainclass)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel100)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel100)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel110 has only the three common links: accounting period, executor and
            // modifying user.
            modelBuilder.Entity<ReportRazdel110>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel110)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel110)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel110)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel120 and ReportRazdel130 add a Specialistpost link to the common three.
            // Each inverse collection is named for its report type.
            modelBuilder.Entity<ReportRazdel120>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel120)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel120)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel120)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SpecialistpostNavigation)
                    .WithMany(p => p.ReportRazdel120)
                    .HasForeignKey(d => d.Specialistpost)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Same link set as ReportRazdel120: accounting period, executor, modifying user and
            // Specialistpost, all with ClientSetNull.
            modelBuilder.Entity<ReportRazdel130>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel130)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel130)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel130)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SpecialistpostNavigation)
                    .WithMany(p => p.ReportRazdel130)
                    .HasForeignKey(d => d.Specialistpost)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel140 adds a Rehabdirectionequipment link to the common three.
            modelBuilder.Entity<ReportRazdel140>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel140)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel140)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel140)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RehabdirectionequipmentNavigation)
                    .WithMany(p => p.ReportRazdel140)
                    .HasForeignKey(d => d.Rehabdirectionequipment)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel2 adds a Propertyform link to the common three.
            modelBuilder.Entity<ReportRazdel2>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel2)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel2)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel2)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.PropertyformNavigation)
                    .WithMany(p => p.ReportRazdel2)
                    .HasForeignKey(d => d.Propertyform)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel3 adds a Medicalorganizationkind link to the common three.
            modelBuilder.Entity<ReportRazdel3>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel3)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel3)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.MedicalorganizationkindNavigation)
                    .WithMany(p => p.ReportRazdel3)
                    .HasForeignKey(d => d.Medicalorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel3)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel31 adds a Socprotectorganizationkind link to the common three.
            modelBuilder.Entity<ReportRazdel31>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel31)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel31)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SocprotectorganizationkindNavigation)
                    .WithMany(p => p.ReportRazdel31)
                    .HasForeignKey(d => d.Socprotectorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel31)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel32 adds an Educationorganizationkind link to the common three.
            modelBuilder.Entity<ReportRazdel32>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel32)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.EducationorganizationkindNavigation)
                    .WithMany(p => p.ReportRazdel32)
                    .HasForeignKey(d => d.Educationorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel32)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel32)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel33 adds an Indexname link to DicIndexNames.
            modelBuilder.Entity<ReportRazdel33>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel33)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel33)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.IndexnameNavigation)
                    .WithMany(p => p.ReportRazdel33)
                    .HasForeignKey(d => d.Indexname)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel33)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel34 adds a Cultureorganizationkind link to the common three.
            modelBuilder.Entity<ReportRazdel34>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel34)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.CultureorganizationkindNavigation)
                    .WithMany(p => p.ReportRazdel34)
                    .HasForeignKey(d => d.Cultureorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel34)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel34)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel35 adds a Sportorganizationkind link to the common three.
            modelBuilder.Entity<ReportRazdel35>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel35)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel35)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SportorganizationkindNavigation)
                    .WithMany(p => p.ReportRazdel35)
                    .HasForeignKey(d => d.Sportorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel35)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel40 has only the common three links.
            modelBuilder.Entity<ReportRazdel40>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel40)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel40)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel40)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel41 adds an Invalidcategory link to DicInvalidCategorys.
            modelBuilder.Entity<ReportRazdel41>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel41)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel41)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.InvalidcategoryNavigation)
                    .WithMany(p => p.ReportRazdel41)
                    .HasForeignKey(d => d.Invalidcategory)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel41)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel50 adds a Medicalactivitykind link to the common three.
            modelBuilder.Entity<ReportRazdel50>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel50)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel50)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.MedicalactivitykindNavigation)
                    .WithMany(p => p.ReportRazdel50)
                    .HasForeignKey(d => d.Medicalactivitykind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel50)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel60 adds an Educationlevel link to DicEducationLevels.
            modelBuilder.Entity<ReportRazdel60>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel60)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.EducationlevelNavigation)
                    .WithMany(p => p.ReportRazdel60)
                    .HasForeignKey(d => d.Educationlevel)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel60)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel60)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel70 adds a Rehabdirection link to the common three.
            modelBuilder.Entity<ReportRazdel70>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel70)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel70)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel70)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RehabdirectionNavigation)
                    .WithMany(p => p.ReportRazdel70)
                    .HasForeignKey(d => d.Rehabdirection)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel80 has only the common three links.
            modelBuilder.Entity<ReportRazdel80>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel80)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel80)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel80)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportRazdel90 adds an Invalidcontingent link to DicInvalidContingents.
            modelBuilder.Entity<ReportRazdel90>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportRazdel90)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ExecutorNavigation)
                    .WithMany(p => p.ReportRazdel90)
                    .HasForeignKey(d => d.Executor)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.InvalidcontingentNavigation)
                    .WithMany(p => p.ReportRazdel90)
                    .HasForeignKey(d => d.Invalidcontingent)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportRazdel90)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel10 keys its indicator through Indexrepsubrazdel10 and is tied to
            // a region rather than to an executor. All four links use ClientSetNull.
            modelBuilder.Entity<ReportSubjectRazdel10>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel10)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel10Navigation)
                    .WithMany(p => p.ReportSubjectRazdel10)
                    .HasForeignKey(d => d.Indexrepsubrazdel10)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel10)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel10)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel100 points at DicIndexRepSubRazd100. Its inverse collection
            // ReportSubjectRazdel100 is kept separate from the one used by ReportSubjectRazdel101.
            modelBuilder.Entity<ReportSubjectRazdel100>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel100)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel100Navigation)
                    .WithMany(p => p.ReportSubjectRazdel100)
                    .HasForeignKey(d => d.Indexrepsubrazdel100)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel100)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel100)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel101>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel101)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                // ReportSubjectRazdel101 reuses the Indexrepsubrazdel100 foreign key and the same
                // index lookup as ReportSubjectRazdel100. It has its own inverse collection, so
                // the two report types do not share one relationship.
                entity.HasOne(d => d.Indexrepsubrazdel100Navigation)
                    .WithMany(p => p.ReportSubjectRazdel101)
                    .HasForeignKey(d => d.Indexrepsubrazdel100)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel101)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel101)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel20 and ReportSubjectRazdel21 each point at their own index
            // lookup, through Indexrepsubrazdel20 and Indexrepsubrazdel21.
            modelBuilder.Entity<ReportSubjectRazdel20>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel20)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel20Navigation)
                    .WithMany(p => p.ReportSubjectRazdel20)
                    .HasForeignKey(d => d.Indexrepsubrazdel20)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel20)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel20)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel21>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel21)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel21Navigation)
                    .WithMany(p => p.ReportSubjectRazdel21)
                    .HasForeignKey(d => d.Indexrepsubrazdel21)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel21)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel21)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel30 links to its index lookup through Indexrepsubrazdel30, along
            // with accounting period, modifying user and region.
            modelBuilder.Entity<ReportSubjectRazdel30>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel30)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel30Navigation)
                    .WithMany(p => p.ReportSubjectRazdel30)
                    .HasForeignKey(d => d.Indexrepsubrazdel30)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel30)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel30)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel40 links to DicIndexRepSubRazd40 through Indexrepsubrazdel40.
            modelBuilder.Entity<ReportSubjectRazdel40>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel40)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel40Navigation)
                    .WithMany(p => p.ReportSubjectRazdel40)
                    .HasForeignKey(d => d.Indexrepsubrazdel40)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel40)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel40)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel41 uses a Diseasemainclass link instead of an index lookup. Its
            // principal also receives ReportRazdel100 rows through a separate collection.
            modelBuilder.Entity<ReportSubjectRazdel41>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel41)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.DiseasemainclassNavigation)
                    .WithMany(p => p.ReportSubjectRazdel41)
                    .HasForeignKey(d => d.Diseasemainclass)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel41)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel41)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Sections 42, 43, 431 and 44 each link to an index lookup with a matching number,
            // through Indexrepsubrazdel42, 43, 431 and 44.
            modelBuilder.Entity<ReportSubjectRazdel42>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel42)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel42Navigation)
                    .WithMany(p => p.ReportSubjectRazdel42)
                    .HasForeignKey(d => d.Indexrepsubrazdel42)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel42)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel42)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel43>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel43)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel43Navigation)
                    .WithMany(p => p.ReportSubjectRazdel43)
                    .HasForeignKey(d => d.Indexrepsubrazdel43)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel43)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel43)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel431>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel431)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel431Navigation)
                    .WithMany(p => p.ReportSubjectRazdel431)
                    .HasForeignKey(d => d.Indexrepsubrazdel431)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel431)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel431)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel44>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel44)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel44Navigation)
                    .WithMany(p => p.ReportSubjectRazdel44)
                    .HasForeignKey(d => d.Indexrepsubrazdel44)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel44)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel44)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel50 links to DicIndexRepSubRazd50, which itself carries a
            // Propertyform link.
            modelBuilder.Entity<ReportSubjectRazdel50>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel50)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel50Navigation)
                    .WithMany(p => p.ReportSubjectRazdel50)
                    .HasForeignKey(d => d.Indexrepsubrazdel50)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel50)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel50)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel51>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel51)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                // ReportSubjectRazdel51 reuses the Indexrepsubrazdel50 key and the section-50
                // index lookup. Its own inverse collection keeps it apart from
                // ReportSubjectRazdel50.
                entity.HasOne(d => d.Indexrepsubrazdel50Navigation)
                    .WithMany(p => p.ReportSubjectRazdel51)
                    .HasForeignKey(d => d.Indexrepsubrazdel50)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel51)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel51)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel52 links to DicIndexRepSubRazd52 through Indexrepsubrazdel52.
            modelBuilder.Entity<ReportSubjectRazdel52>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel52)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel52Navigation)
                    .WithMany(p => p.ReportSubjectRazdel52)
                    .HasForeignKey(d => d.Indexrepsubrazdel52)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel52)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel52)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel53 uses a Medicalorganizationkind link in place of an index
            // lookup.
            modelBuilder.Entity<ReportSubjectRazdel53>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel53)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.MedicalorganizationkindNavigation)
                    .WithMany(p => p.ReportSubjectRazdel53)
                    .HasForeignKey(d => d.Medicalorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel53)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel53)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel54>(entity =>
            {
                // The key is declared without HasName, so migrations would name the constraint
                // PK_{table}. This is the only ReportSubjectRazdel block that declares its key
                // here.
                entity.HasKey(e => e.Id);

                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel54)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel54)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel54)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                // The social-protection organisation kind takes the place of an index lookup for
                // section 54.
                entity.HasOne(d => d.SocprotectorganizationkindNavigation)
                    .WithMany(p => p.ReportSubjectRazdel54)
                    .HasForeignKey(d => d.Socprotectorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel55 uses an Educationorganizationkind link in place of an index
            // lookup.
            modelBuilder.Entity<ReportSubjectRazdel55>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel55)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.EducationorganizationkindNavigation)
                    .WithMany(p => p.ReportSubjectRazdel55)
                    .HasForeignKey(d => d.Educationorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel55)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel55)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Sections 551, 552 and 553 each point at their own numbered index lookup with
            // ClientSetNull.
            modelBuilder.Entity<ReportSubjectRazdel551>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel551)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel551Navigation)
                    .WithMany(p => p.ReportSubjectRazdel551)
                    .HasForeignKey(d => d.Indexrepsubrazdel551)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel551)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel551)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel552>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel552)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel552Navigation)
                    .WithMany(p => p.ReportSubjectRazdel552)
                    .HasForeignKey(d => d.Indexrepsubrazdel552)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel552)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel552)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel553>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel553)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel553Navigation)
                    .WithMany(p => p.ReportSubjectRazdel553)
                    .HasForeignKey(d => d.Indexrepsubrazdel553)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel553)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel553)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel56 uses a Cultureorganizationkind link in place of an index
            // lookup.
            modelBuilder.Entity<ReportSubjectRazdel56>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel56)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.CultureorganizationkindNavigation)
                    .WithMany(p => p.ReportSubjectRazdel56)
                    .HasForeignKey(d => d.Cultureorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel56)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel56)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel57 uses a Sportorganizationkind link in place of an index lookup.
            modelBuilder.Entity<ReportSubjectRazdel57>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel57)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel57)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel57)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SportorganizationkindNavigation)
                    .WithMany(p => p.ReportSubjectRazdel57)
                    .HasForeignKey(d => d.Sportorganizationkind)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Sections 60, 61 and 62 each link to a specialist post instead of an index lookup,
            // matching ReportRazdel120 and ReportRazdel130.
            modelBuilder.Entity<ReportSubjectRazdel60>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel60)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel60)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel60)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SpecialistpostNavigation)
                    .WithMany(p => p.ReportSubjectRazdel60)
                    .HasForeignKey(d => d.Specialistpost)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel61>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel61)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel61)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel61)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SpecialistpostNavigation)
                    .WithMany(p => p.ReportSubjectRazdel61)
                    .HasForeignKey(d => d.Specialistpost)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel62>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel62)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel62)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel62)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.SpecialistpostNavigation)
                    .WithMany(p => p.ReportSubjectRazdel62)
                    .HasForeignKey(d => d.Specialistpost)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ReportSubjectRazdel70, 80 and 90 each point at their own numbered index lookup.
            modelBuilder.Entity<ReportSubjectRazdel70>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel70)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel70Navigation)
                    .WithMany(p => p.ReportSubjectRazdel70)
                    .HasForeignKey(d => d.Indexrepsubrazdel70)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel70)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel70)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel80>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel80)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel80Navigation)
                    .WithMany(p => p.ReportSubjectRazdel80)
                    .HasForeignKey(d => d.Indexrepsubrazdel80)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel80)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel80)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ReportSubjectRazdel90>(entity =>
            {
                entity.HasOne(d => d.AccountingperiodNavigation)
                    .WithMany(p => p.ReportSubjectRazdel90)
                    .HasForeignKey(d => d.Accountingperiod)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.Indexrepsubrazdel90Navigation)
                    .WithMany(p => p.ReportSubjectRazdel90)
                    .HasForeignKey(d => d.Indexrepsubrazdel90)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.ModifyuserNavigation)
                    .WithMany(p => p.ReportSubjectRazdel90)
                    .HasForeignKey(d => d.Modifyuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RegionNavigation)
                    .WithMany(p => p.ReportSubjectRazdel90)
                    .HasForeignKey(d => d.Region)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // RhbDic fixes only its key constraint name.
            modelBuilder.Entity<RhbDic>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("rhb_dic_pkey");
            });

            // RhbEvnt links to Type through Typeid rather than a Navigation-suffixed name. The
            // link uses ClientSetNull.
            modelBuilder.Entity<RhbEvnt>(entity =>
            {
                entity.HasOne(d => d.Type)
                    .WithMany(p => p.RhbEvnt)
                    .HasForeignKey(d => d.Typeid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // RhbType fixes its key name and links to Grp through Grpid with ClientSetNull.
            // DicRehabEventTypes.RhbType points back at this type.
            modelBuilder.Entity<RhbType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("rhb_type_pkey");

                entity.HasOne(d => d.Grp)
                    .WithMany(p => p.RhbType)
                    .HasForeignKey(d => d.Grpid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // The P link on Sections pairs with InverseP and sets neither a constraint name nor
            // OnDelete.
            modelBuilder.Entity<Sections>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid);
            });

            // TempGrants is keyless and has no DbSet. Its rows can only be queried through
            // Set<TempGrants>() and are never tracked.
            modelBuilder.Entity<TempGrants>(entity =>
            {
                entity.HasNoKey();
            });

            // The class name Tsritems does not match the table TSRitems, and quoted identifiers
            // are case-sensitive. ToTable is therefore what lets queries find the table; the P
            // link uses ClientSetNull.
            modelBuilder.Entity<Tsritems>(entity =>
            {
                entity.ToTable("TSRitems");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.Tsritems)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Maps TsritemsFedDop to the table Tsritems_fed_dop and links it to P with
            // ClientSetNull.
            modelBuilder.Entity<TsritemsFedDop>(entity =>
            {
                entity.ToTable("Tsritems_fed_dop");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.TsritemsFedDop)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Tsrtypes maps to TSRtypes. P, Tsr and Unit use ClientSetNull, and Rehabexecute
            // follows the nullability convention.
            modelBuilder.Entity<Tsrtypes>(entity =>
            {
                entity.ToTable("TSRtypes");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.Tsrtypes)
                    .HasForeignKey(d => d.Pid)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.RehabexecuteNavigation)
                    .WithMany(p => p.Tsrtypes)
                    .HasForeignKey(d => d.Rehabexecute);

                entity.HasOne(d => d.TsrNavigation)
                    .WithMany(p => p.Tsrtypes)
                    .HasForeignKey(d => d.Tsr)
                    .OnDelete(DeleteBehavior.ClientSetNull);

                entity.HasOne(d => d.UnitNavigation)
                    .WithMany(p => p.Tsrtypes)
                    .HasForeignKey(d => d.Unit)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // ToView maps VIpraAll to the view V_ipra_All. Migrations skip views, so the view must
            // exist before queries run, and its key comes from conventions or attributes.
            modelBuilder.Entity<VIpraAll>(entity =>
            {
                entity.ToView("V_ipra_All");
            });

            // VIpraAllTemp has no DbSet but is still mapped to the view V_ipra_All_Temp. It is
            // queried through Set<VIpraAllTemp>().
            modelBuilder.Entity<VIpraAllTemp>(entity =>
            {
                entity.ToView("V_ipra_All_Temp");
            });

            modelBuilder.Entity<VIpraAllExecutor>(entity =>
            {
                // Declaring the type keyless before mapping it to a view makes it read-only for
                // EF. Rows from V_ipra_All_executor are returned untracked.
                entity.HasNoKey();
                entity.ToView("V_ipra_All_executor");
            });

            // The rehabilitation-group, TSR and XML views below follow the same pattern: each type
            // is mapped to an existing database view by exact name.
            modelBuilder.Entity<VRehabeventgroupsAll>(entity =>
            {
                entity.ToView("V_rehabeventgroups_All");
            });

            modelBuilder.Entity<VTsrAll>(entity =>
            {
                entity.ToView("V_tsr_All");
            });

            modelBuilder.Entity<VXmlTmpAll>(entity =>
            {
                entity.ToView("V_xml_tmp_All");
            });

            // Xml_tmp fixes its key name, maps to XML_tmp and links to DicUsers through Tuser with
            // ClientSetNull. A user's Xml_tmp rows stay in place when the user is deleted through
            // EF.
            modelBuilder.Entity<Xml_tmp>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("XML_tmp_pk");

                entity.ToTable("XML_tmp");

                entity.HasOne(d => d.TuserNavigation)
                    .WithMany(p => p.Xml_tmp)
                    .HasForeignKey(d => d.Tuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Xml_zag is configured the same way as Xml_tmp, on the XML_zag table, with its own
            // Tuser link and inverse collection.
            modelBuilder.Entity<Xml_zag>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("XML_zag_pk");

                entity.ToTable("XML_zag");

                entity.HasOne(d => d.TuserNavigation)
                    .WithMany(p => p.Xml_zag)
                    .HasForeignKey(d => d.Tuser)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Runs after all the configuration above, so anything an OnModelCreatingPartial body
            // sets replaces the matching setting made here.
            OnModelCreatingPartial(modelBuilder);
        }

        /// <summary>
        /// A partial method without a body in any part of the class is dropped by C#, together with
        /// its call. Until some part implements it, the call above does nothing.
        /// </summary>
        partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
    }
}
