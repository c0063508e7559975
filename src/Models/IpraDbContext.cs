using System;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace ipra.Models
{
    public partial class IpraDbContext : DbContext
    {
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<AccountingPeriods>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("accounting_periods_pkey");
            });

            modelBuilder.Entity<AdjustableIpra>(entity =>
            {
                entity.HasOne(d => d.Executor)
                    .WithMany(p => p.AdjustableIpra)
                    .HasForeignKey(d => d.ExecutorId)
                    .HasConstraintName("adjustable_ipra_executor_id_fkey");

                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.AdjustableIpra)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("adjustable_ipra_ipra_id_fkey");
            });

            modelBuilder.Entity<Buros>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("buros_pkey");
            });

            modelBuilder.Entity<DicCitizenships>(entity =>
            {
                entity.ToTable("DicCitizenships");
            });

            modelBuilder.Entity<DicCountys>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("oiv_pkey");

                entity.ToTable("DicCountys");
            });

            modelBuilder.Entity<DicCultureOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_culture_organization_kinds_pk");
            });

            modelBuilder.Entity<DicDisabilityCauses>(entity =>
            {
                entity.ToTable("DicDisabilityCauses");
            });

            modelBuilder.Entity<DicDisabilityGroups>(entity =>
            {
                entity.ToTable("DicDisabilityGroups");
            });

            modelBuilder.Entity<DicDiseaseMainClasses>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_disease_main_classes_id");
            });

            modelBuilder.Entity<DicDistricts>(entity =>
            {
                entity.ToTable("DicDistricts");
            });

            modelBuilder.Entity<DicEducationLevels>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_education_levels_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_education_levels_id");
            });

            modelBuilder.Entity<DicEducationOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_education_organization_kinds_pk");
            });

            modelBuilder.Entity<DicExecuteStatuses>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_execute_statuses_pk");
            });

            modelBuilder.Entity<DicExecutorKinds>(entity =>
            {
                entity.ToTable("DicExecutorKinds");

                entity.HasKey(e => e.Id)
                    .HasName("dic_executor_kinds_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_executor_kinds_id");
            });

            modelBuilder.Entity<DicExecutorMedMultiProfiles>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_executor_med_multi_profiles_pk");
            });

            modelBuilder.Entity<DicExecutors>(entity =>
            {
                entity.HasOne(d => d.Buro)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.BuroId)
                    .HasConstraintName("dic_executors_buro_id_fkey");

                entity.HasOne(d => d.District)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.DistrictId)
                    .HasConstraintName("executors_district_id");

                entity.HasOne(d => d.ExecutorCulture)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.ExecutorCultureId)
                    .HasConstraintName("dic_executors_culture_kind_id");

                entity.HasOne(d => d.ExecutorMfc)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.ExecutorMfcId)
                    .HasConstraintName("dic_executors_mfc_id_fkey");

                entity.HasOne(d => d.ExecutorSocIns)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.ExecutorSocInsId)
                    .HasConstraintName("dic_executors_soc_ins_id_fkey");

                entity.HasOne(d => d.ExecutorSport)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.ExecutorSportId)
                    .HasConstraintName("dic_executors_sport_id_fkey");

                entity.HasOne(d => d.ExecutorTrud)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.ExecutorTrudId)
                    .HasConstraintName("dic_executors_trud_id_fkey");

                entity.HasOne(d => d.M)
                    .WithMany(p => p.InverseM)
                    .HasForeignKey(d => d.Mid)
                    .HasConstraintName("dic_executors_o_id_fkey");

                entity.HasOne(d => d.OrgKindNavigation)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.OrgKind)
                    .HasConstraintName("dic_executors_org_kind_fkey");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_executors_id");

                entity.HasOne(d => d.RecipientOrg)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.RecipientOrgId)
                    .HasConstraintName("dic_executors_recipientorg_id_fkey");

                entity.HasOne(d => d.ScreenEvnt)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.ScreenEvntId)
                    .HasConstraintName("dic_executors_evnt_id_fkey");

                entity.HasOne(d => d.SendType)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.SendTypeId)
                    .HasConstraintName("send_type_id");

                entity.HasOne(d => d.ServVibor)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.ServViborId)
                    .HasConstraintName("dic_executors_servvibor_id_fkey");

                entity.HasOne(d => d.TerritorySubject)
                    .WithMany(p => p.DicExecutors)
                    .HasForeignKey(d => d.TerritorySubjectId)
                    .HasConstraintName("dic_executors_territorysubject_id_fkey");
            });

            modelBuilder.Entity<DicExecutorsTmp2>(entity =>
            {
                entity.ToTable("Dic_Executors_Tmp2");

                entity.HasKey(e => e.Id)
                    .HasName("dic_executors_tmp2_pk");
            });

            modelBuilder.Entity<DicGradeLifeRestrictions>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("grade_life_restrictions_pkey");
            });

            modelBuilder.Entity<DicGradeRehabResults>(entity =>
            {
                entity.ToTable("dic_grade_rehab_results");
            });

            modelBuilder.Entity<DicGroupTsrs>(entity =>
            {
                entity.ToTable("DicGroupTsrs");
            });

            modelBuilder.Entity<DicGroups>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("DicGroups_pkey");
            });

            modelBuilder.Entity<DicHelpCategorys>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dichelpcategorys_pkey");
            });

            modelBuilder.Entity<DicIndexNames>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_index_names_pk");
            });

            modelBuilder.Entity<DicIndexRepSubRazd10>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd10_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd100>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd100_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd20>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd20_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd21>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd21_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd30>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd30_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd40>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd40_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd42>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd42_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd43>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd43_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd431>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd431_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd44>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd44_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd50>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd50_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd52>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd52_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd551>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd55_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd552>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd55_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd553>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd55_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd70>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd70_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd80>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd80_id");
            });

            modelBuilder.Entity<DicIndexRepSubRazd90>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_index_rep_sub_razd90_id");
            });

            modelBuilder.Entity<DicInvalidCategorys>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_invalid_categorys_id");
            });

            modelBuilder.Entity<DicInvalidContingents>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_invalid_contingents_pkey");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_invalid_contingents_fkey");
            });

            modelBuilder.Entity<DicLaborKinds>(entity =>
            {
                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_labor_kinds_id");
            });

            modelBuilder.Entity<DicMedicalActivityKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_medical_activity_kinds_pkey");
            });

            modelBuilder.Entity<DicMedicalMultiProfiles>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_medical_multi_profiles_pkey");
            });

            modelBuilder.Entity<DicMedicalOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_medical_org_pkey");
            });

            modelBuilder.Entity<DicOiv>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_oiv_pk");
            });

            modelBuilder.Entity<DicPersonAddressTypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_person_address_types_pkey");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_person_address_types_id");
            });

            modelBuilder.Entity<DicPersonDocTypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_person_doc_types_pkey");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_person_doc_types_id");
            });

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

            modelBuilder.Entity<DicPropertyFormOrgs>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_property_form_orgs_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_property_form_orgs_id");
            });

            modelBuilder.Entity<DicPropertyForms>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_property_forms_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_property_forms_id");
            });

            modelBuilder.Entity<DicRecipientTypеs>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_recipient_types_pk");
            });

            modelBuilder.Entity<DicRegions>(entity =>
            {
                entity.HasOne(d => d.County)
                    .WithMany(p => p.DicRegions)
                    .HasForeignKey(d => d.CountyId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("dic_regions_county_id_fkey");
            });

            modelBuilder.Entity<DicRehabDirectionEquipments>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_direction_equipments_pkey");
            });

            modelBuilder.Entity<DicRehabDirections>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_directions_pk");
            });

            modelBuilder.Entity<DicRehabEventExecuteResults>(entity =>
            {
                entity.ToTable("dic_rehab_event_execute_results");

                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_event_execute_results_pkey");
            });

            modelBuilder.Entity<DicRehabEventGroups>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_event_groups_pkey");
            });

            modelBuilder.Entity<DicRehabEventSubtypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_event_subtypes_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_rehab_event_subtypes_id");
            });

            modelBuilder.Entity<DicRehabEventTypes>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_event_types_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_rehab_event_types_id");
            });

            modelBuilder.Entity<DicRehabEvents>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_rehab_events_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("dic_rehab_events_id");
            });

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

            modelBuilder.Entity<DicRoles>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_roles_pkey");
            });

            modelBuilder.Entity<DicSectionTypes>(entity =>
            {
                entity.HasOne(d => d.DicService)
                    .WithMany(p => p.DicSectionTypes)
                    .HasForeignKey(d => d.DicServiceId)
                    .HasConstraintName("dic_service_id");
            });

            modelBuilder.Entity<DicSocProtectOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_soc_protect_organization_kinds_pk");
            });

            modelBuilder.Entity<DicSportOrganizationKinds>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_sport_organization_kinds_pk");
            });

            modelBuilder.Entity<DicStatuses>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_statuses_pkey");
            });

            modelBuilder.Entity<DicTerritorySubjects>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("d_ter");
            });

            modelBuilder.Entity<DicTsrs>(entity =>
            {
                entity.ToTable("DicTsrs");

                entity.HasKey(e => e.Id)
                    .HasName("dictsrs_pk");

                entity.HasOne(d => d.Group)
                    .WithMany(p => p.DicTsrs)
                    .HasForeignKey(d => d.GroupId)
                    .HasConstraintName("dictsrs_groups_fkey");
            });

            modelBuilder.Entity<DicUnits>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_units_pkey");
            });

            modelBuilder.Entity<DicUsers>(entity =>
            {
                entity.HasOne(d => d.DefaultTerritoryNavigation)
                    .WithMany(p => p.DicUsers)
                    .HasForeignKey(d => d.DefaultTerritory)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_dic_users_dic_territory_subjects");
            });

            modelBuilder.Entity<Divisions>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("divisions_pkey");
            });

            modelBuilder.Entity<HelpItems>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("helpitems_pkey");
            });

            modelBuilder.Entity<Inp2022>(entity =>
            {
                entity.HasNoKey();
            });

            modelBuilder.Entity<Ipra>(entity =>
            {
                entity.HasOne(d => d.Executor)
                    .WithMany(p => p.IpraExecutor)
                    .HasForeignKey(d => d.ExecutorId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_dic_executors");

                entity.HasOne(d => d.ExecutorUser)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.ExecutorUserId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_dic_users_2");

                entity.HasOne(d => d.FinishStatus)
                    .WithMany(p => p.IpraFinishStatus)
                    .HasForeignKey(d => d.FinishStatusId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_dic_statuses_finish");

                entity.HasOne(d => d.LastpositionDepartment)
                    .WithMany(p => p.IpraLastpositionDepartment)
                    .HasForeignKey(d => d.LastpositionDepartmentId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_divisions");

                entity.HasOne(d => d.Lggs)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.LggsId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_life_restrictions");

                entity.HasOne(d => d.LogUser)
                    .WithMany(p => p.IpraLogUser)
                    .HasForeignKey(d => d.LogUserId)
                    .HasConstraintName("fk_ipra_dic_users");

                entity.HasOne(d => d.MhDisability)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.MhDisabilityId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("ipra_dic_disability_groups_mh");

                entity.HasOne(d => d.PfrDisability)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.PfrDisabilityId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("ipra_dic_disability_groups_pfr");

                entity.HasOne(d => d.PfrF13Ref)
                    .WithMany(p => p.IpraNavigation)
                    .HasForeignKey(d => d.PfrF13Id)
                    .HasConstraintName("fk_ipra_tempgrants");

                entity.HasOne(d => d.Prognoz)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.PrognozId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_rehab_prognozs");

                entity.HasOne(d => d.RecomLaborKind)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.RecomLaborKindId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("ipra_rec_kinds_fk");

                entity.HasOne(d => d.Rehablvl)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.RehablvlId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_lvl");

                entity.HasOne(d => d.RehabPotencial)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.RehabPotencialId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("ipra_dic_rehab_potentials");

                entity.HasOne(d => d.RepPerson)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.RepPersonId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_reppersons");

                entity.HasOne(d => d.SecondEducationLevel)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.SecondEducationLevelId)
                    .HasConstraintName("fk_second_education_levels_id");

                entity.HasOne(d => d.SecondLaborkind)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.SecondLaborkindId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_labor_kind");

                entity.HasOne(d => d.SecondLaborkind2)
                    .WithMany(p => p.IpraNavigation)
                    .HasForeignKey(d => d.SecondLaborkind2Id)
                    .HasConstraintName("fk_ipra_labor_kind_2");

                entity.HasOne(d => d.SecondLabourConditions)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.SecondLabourConditionsId)
                    .HasConstraintName("fk_second_labour_conditions_id");

                entity.HasOne(d => d.SecondSpecialist)
                    .WithMany(p => p.IpraNavigation)
                    .HasForeignKey(d => d.SecondSpecialistId)
                    .HasConstraintName("ipra_second_users_specialist");

                entity.HasOne(d => d.Person)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.PersonId)
                    .HasConstraintName("fk_ipra_persons");

                entity.HasOne(d => d.SocialStatus3EducationLevel)
                    .WithMany(p => p.IpraNavigation)
                    .HasForeignKey(d => d.SocialStatus3EducationLevelId)
                    .HasConstraintName("fk_social_status3_education_levels_id");

                entity.HasOne(d => d.SocialStatus3Laborkind)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.SocialStatus3LaborkindId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("ipra_dic_labor_kinds_fkey");

                entity.HasOne(d => d.Status)
                    .WithMany(p => p.IpraStatus)
                    .HasForeignKey(d => d.StatusId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_dic_statuses");

                entity.HasOne(d => d.Tsritems)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.TsritemsId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_tsritems");

                entity.HasOne(d => d.UpdateStatus)
                    .WithMany(p => p.IpraUpdateStatus)
                    .HasForeignKey(d => d.UpdateStatusId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_dic_statuses_update");

                entity.HasOne(d => d.UpdateUser)
                    .WithMany(p => p.IpraUpdateUser)
                    .HasForeignKey(d => d.UpdateUserId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_dic_users_update");

                entity.HasOne(d => d.Zboz)
                    .WithMany(p => p.Ipra)
                    .HasForeignKey(d => d.ZbozId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_dic_disability_causes");
            });

            modelBuilder.Entity<LifeRestrictions>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.LifeRestrictions)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("life_restrictions_ipra_id_fkey");
            });

            modelBuilder.Entity<NonRecommLaborKinds>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.NonRecommLaborKinds)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("fk_nonrecommlaborkinds_ipra_id");
            });

            modelBuilder.Entity<PersonAddress>(entity =>
            {
                entity.HasOne(d => d.Person)
                    .WithMany(p => p.PersonAddress)
                    .HasForeignKey(d => d.PersonId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("person_address_person_id_fkey");
            });

            modelBuilder.Entity<PersonDocs>(entity =>
            {
                entity.HasOne(d => d.Person)
                    .WithMany(p => p.PersonDocs)
                    .HasForeignKey(d => d.PersonId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("person_docs_person_id_fkey");
            });

            modelBuilder.Entity<PersonPhones>(entity =>
            {
                entity.HasOne(d => d.Person)
                    .WithMany(p => p.PersonPhones)
                    .HasForeignKey(d => d.PersonId)
                    .HasConstraintName("person_phones_person_id_fkey");
            });

            modelBuilder.Entity<Persons>(entity =>
            {
                entity.HasOne(d => d.Citizenship)
                    .WithMany(p => p.Persons)
                    .HasForeignKey(d => d.CitizenshipId)
                    .HasConstraintName("fk_persons_citizenship");

                entity.HasOne(d => d.District)
                    .WithMany(p => p.Persons)
                    .HasForeignKey(d => d.DistrictId)
                    .HasConstraintName("persons_district_id_fkey");
            });

            modelBuilder.Entity<PrognozResults>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("prognoz_results_pkey");
            });

            modelBuilder.Entity<RecipientOrgs>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("dic_recipient_orgs_pk");

                entity.HasOne(d => d.P)
                    .WithMany(p => p.InverseP)
                    .HasForeignKey(d => d.Pid)
                    .HasConstraintName("recipient_orgs_id");
            });

            modelBuilder.Entity<RecommLaborConditions>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.RecommLaborConditions)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("recomm_labor_conditions_ipra_id_fkey");
            });

            modelBuilder.Entity<RehabEventExecutes>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.RehabEventExecutes)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("rehab_event_executes_ipra_id_fkey");
            });

            modelBuilder.Entity<RehabEventGroups>(entity =>
            {
                entity.HasOne(d => d.R)
                    .WithMany(p => p.InverseR)
                    .HasForeignKey(d => d.Rid)
                    .HasConstraintName("rehab_event_groups_ipra_id_fkey");
            });

            modelBuilder.Entity<RehabEventMedSectionDop>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.RehabEventMedSectionDop)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("rehab_event_med_section_dop_ipra_id_fkey");

                entity.HasOne(d => d.Tsrtypes)
                    .WithMany(p => p.RehabEventMedSectionDop)
                    .HasForeignKey(d => d.TsrtypesId)
                    .HasConstraintName("rehab_event_med_section_dop_tsrtypes_id_fkey");
            });

            modelBuilder.Entity<RehabEventProfSectionDop>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.RehabEventProfSectionDop)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("rehab_event_prof_section_dop_ipra_id_fkey");

                entity.HasOne(d => d.Tsrtypes)
                    .WithMany(p => p.RehabEventProfSectionDop)
                    .HasForeignKey(d => d.TsrtypesId)
                    .HasConstraintName("rehab_event_prof_section_dop_tsrtypes_id_fkey");
            });

            modelBuilder.Entity<RehabEventSections>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.RehabEventSections)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("rehab_event_sections_ipra_id_fkey");

                entity.HasOne(d => d.Section)
                    .WithMany(p => p.RehabEventSections)
                    .HasForeignKey(d => d.SectionId)
                    .HasConstraintName("rehab_event_sections_section_id_fkey");
            });

            modelBuilder.Entity<RehabEventSocSectionDop>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.RehabEventSocSectionDop)
                    .HasForeignKey(d => d.IpraId)
                    .HasConstraintName("rehab_event_soc_section_dop_ipra_id_fkey");

                entity.HasOne(d => d.Tsrtypes)
                    .WithMany(p => p.RehabEventSocSectionDop)
                    .HasForeignKey(d => d.TsrtypesId)
                    .HasConstraintName("rehab_event_soc_section_dop_tsrtypes_id_fkey");
            });

            modelBuilder.Entity<RehabServiceGroups>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("rehab_service_groups_pk");

                entity.HasOne(d => d.TerritorySubject)
                    .WithMany(p => p.RehabServiceGroups)
                    .HasForeignKey(d => d.TerritorySubjectId)
                    .HasConstraintName("rehab_service_groups_territory_subject_id_fkey");
            });

            modelBuilder.Entity<RepPersons>(entity =>
            {
                entity.HasOne(d => d.Citizenship)
                    .WithMany(p => p.RepPersons)
                    .HasForeignKey(d => d.CitizenshipId)
                    .HasConstraintName("fk_reppersons_citizenship");

                entity.HasOne(d => d.Person)
                    .WithMany(p => p.RepPersons)
                    .HasForeignKey(d => d.PersonId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_reppersons_person");
            });

            modelBuilder.Entity<ReportRazdel100>(entity =>
            {
                entity.HasOne(d => d.IdsubNavigation)
                    .WithMany(p => p.ReportRazdel100)
                    .HasForeignKey(d => d.Idsub)
                    .HasConstraintName("dic_disease_main_classes_id");

                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel100)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel100_ipra_id_fkey");

                entity.HasOne(d => d.IpraIdsubNavigation)
                    .WithMany(p => p.ReportRazdel100Navigation)
                    .HasForeignKey(d => d.IpraIdsub)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipraidsub_100");

                entity.HasOne(d => d.Prognoz)
                    .WithMany(p => p.ReportRazdel100)
                    .HasForeignKey(d => d.PrognozId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_prognoz_100");
            });

            modelBuilder.Entity<ReportRazdel110>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel110)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel110_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel120>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel120)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel120_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel130>(entity =>
            {
                entity.HasOne(d => d.Tsr)
                    .WithMany(p => p.ReportRazdel130)
                    .HasForeignKey(d => d.TsrId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_report_razdel130_tsr");
            });

            modelBuilder.Entity<ReportRazdel140>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel140)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel140_ipra_id_fkey");

                entity.HasOne(d => d.RehabPotancial)
                    .WithMany(p => p.ReportRazdel140)
                    .HasForeignKey(d => d.RehabPotancialId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel140_ipra_id_fkey1");
            });

            modelBuilder.Entity<ReportRazdel2>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel2)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_19");
            });

            modelBuilder.Entity<ReportRazdel3>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel3)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_195");
            });

            modelBuilder.Entity<ReportRazdel31>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel31)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel31_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel32>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel32)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel32_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel33>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel33)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel33_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel34>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel34)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel34_ipra_id_fkey");

                entity.HasOne(d => d.Type)
                    .WithMany(p => p.ReportRazdel34)
                    .HasForeignKey(d => d.TypeId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel34_type_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel35>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel35)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel35_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel40>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel40)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel40_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel41>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel41)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel41_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel50>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel50)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel50_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel60>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel60)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel60_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel70>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel70)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel70_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel80>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel80)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_razdel80_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportRazdel90>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportRazdel90)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_191");
            });

            modelBuilder.Entity<ReportSubjectRazdel10>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel10)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel10_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel100>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel100)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel100_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel101>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel101)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_17_");

                entity.HasOne(d => d.J)
                    .WithMany(p => p.ReportSubjectRazdel101)
                    .HasForeignKey(d => d.Jid)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel101_j_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel20>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel20)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_17");
            });

            modelBuilder.Entity<ReportSubjectRazdel21>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel21)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel21_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel30>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel30)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel30_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel40>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel40)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_15");
            });

            modelBuilder.Entity<ReportSubjectRazdel41>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel41)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_14");

                entity.HasOne(d => d.J)
                    .WithMany(p => p.ReportSubjectRazdel41)
                    .HasForeignKey(d => d.Jid)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel41_j_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel42>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel42)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel42_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel43>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel43)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_12");

                entity.HasOne(d => d.J)
                    .WithMany(p => p.ReportSubjectRazdel43)
                    .HasForeignKey(d => d.Jid)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel43_j_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel431>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel431)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel431_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel44>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel44)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel44_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel50>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel50)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel50_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel51>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel51)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_11");
            });

            modelBuilder.Entity<ReportSubjectRazdel52>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel52)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel52_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel53>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel53)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_10");
            });

            modelBuilder.Entity<ReportSubjectRazdel55>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel55)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel55_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel551>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel551)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_8");
            });

            modelBuilder.Entity<ReportSubjectRazdel552>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel552)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel552_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel553>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel553)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_5");
            });

            modelBuilder.Entity<ReportSubjectRazdel56>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel56)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("fk_ipra_9");

                entity.HasOne(d => d.Type)
                    .WithMany(p => p.ReportSubjectRazdel56)
                    .HasForeignKey(d => d.TypeId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel56_type_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel57>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel57)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel57_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel60>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel60)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel60_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel61>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel61)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel61_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel62>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel62)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel62_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel70>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel70)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel70_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel80>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel80)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel80_ipra_id_fkey");
            });

            modelBuilder.Entity<ReportSubjectRazdel90>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.ReportSubjectRazdel90)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("report_subject_razdel90_ipra_id_fkey");
            });

            modelBuilder.Entity<RhbDic>(entity =>
            {
                entity.HasKey(e => e.RehabTypeId)
                    .HasName("rhb_dic_pkey");

                entity.HasOne(d => d.RehabType)
                    .WithOne(p => p.RhbDic)
                    .HasForeignKey<RhbDic>(d => d.RehabTypeId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("rhb_dic_rehab_type_id_fkey");
            });

            modelBuilder.Entity<RhbEvnt>(entity =>
            {
                entity.HasOne(d => d.Ipra)
                    .WithMany(p => p.RhbEvnt)
                    .HasForeignKey(d => d.IpraId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("rhb_evnt_ipra_id_fkey");

                entity.HasOne(d => d.Rehabevnt)
                    .WithMany(p => p.RhbEvnt)
                    .HasForeignKey(d => d.RehabevntId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("rhb_evnt_rehabevnt_id_fkey");

                entity.HasOne(d => d.Rehabstatus)
                    .WithMany(p => p.RhbEvnt)
                    .HasForeignKey(d => d.RehabstatusId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("rhb_evnt_rehabstatus_id_fkey");
            });

            modelBuilder.Entity<RhbType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("rhb_type_pkey");

                entity.HasOne(d => d.Type)
                    .WithOne(p => p.RhbType)
                    .HasForeignKey<RhbType>(d => d.Id)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("rhb_type_id_fkey");
            });

            modelBuilder.Entity<Sections>(entity =>
            {
                entity.HasOne(d => d.DicService)
                    .WithMany(p => p.Sections)
                    .HasForeignKey(d => d.DicServiceId)
                    .HasConstraintName("sections_diс_services_id_fkey");

                entity.HasOne(d => d.Type)
                    .WithMany(p => p.Sections)
                    .HasForeignKey(d => d.TypeId)
                    .HasConstraintName("sections_section_types_id_fkey");
            });

            modelBuilder.Entity<TempGrants>(entity =>
            {
                entity.HasOne(d => d.Zag)
                    .WithMany(p => p.InverseZag)
                    .HasForeignKey(d => d.Zagid)
                    .HasConstraintName("fk_tempgrants_zag");
            });

            modelBuilder.Entity<Tsritems>(entity =>
            {
                entity.ToTable("TSRitems");

                entity.HasOne(d => d.Group)
                    .WithMany(p => p.Tsritems)
                    .HasForeignKey(d => d.GroupId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("tsritems_group_id_fkey");

                entity.HasOne(d => d.Tsrtype)
                    .WithMany(p => p.Tsritems)
                    .HasForeignKey(d => d.TsrtypeId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("tsritems_tsrtype_id_fkey");
            });

            modelBuilder.Entity<TsritemsFedDop>(entity =>
            {
                entity.ToTable("Tsritems_fed_dop");

                entity.HasOne(d => d.Tsritems)
                    .WithMany(p => p.TsritemsFedDop)
                    .HasForeignKey(d => d.TsritemsId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("tsritems_fed_dop_tsritems_id_fkey");
            });

            modelBuilder.Entity<Tsrtypes>(entity =>
            {
                entity.ToTable("TSRtypes");
            });

            modelBuilder.Entity<VIpraAll>(entity =>
            {
                entity.ToView("V_ipra_All");
            });

            modelBuilder.Entity<VIpraAllTemp>(entity =>
            {
                entity.ToView("V_ipra_All_Temp");
            });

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

            modelBuilder.Entity<Xml_tmp>(entity =>
            {
                entity.HasKey(e => e.NXml)
                    .HasName("XML_tmp_pk");

                entity.ToTable("XML_tmp");

                entity.HasOne(d => d.XmlZag)
                    .WithMany(p => p.XmlTmp)
                    .HasForeignKey(d => d.XmlZagId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("XML_tmp_XML_zag_FK");
            });

            modelBuilder.Entity<Xml_zag>(entity =>
            {
                entity.HasKey(e => e.NZag)
                    .HasName("XML_zag_pk");

                entity.ToTable("XML_zag");
            });

            OnModelCreatingPartial(modelBuilder);
        }

        partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
    }
}
