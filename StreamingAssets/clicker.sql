-- The game's data: the tables MyGameManager reads, with the rows of a new install.
-- The start builds StreamingAssets/clicker.db from this file and keys it (SQlitePassWordSetter, NewSetKey).
CREATE TABLE mst_game (money TEXT, crystal TEXT, now_stage_num INTEGER, stage_progress_count INTEGER, game_end_time TEXT, set_enemy_hp TEXT, set_enemy_drop_money TEXT, total_enemy_kill TEXT, heightest_stage TEXT, total_stage_count TEXT, total_tap_count TEXT, total_restart TEXT, total_helper_levelup_count TEXT, total_fairy_get TEXT, total_cooking_count TEXT, height_helper_dps TEXT, height_tap_damege TEXT, height_have_money TEXT);
INSERT INTO mst_game VALUES ('0', '0', 0, 0, '', '28', '1', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', '0');
CREATE TABLE mst_player (name TEXT, level INTEGER, one_tap_damege TEXT, level_up_cost TEXT, attack_initials TEXT, cost_initials TEXT, critical_attack_rate REAL, critical_damage_rate TEXT);
INSERT INTO mst_player VALUES ('勇者', 1, '10', '10', '10', '10', 2, '3');
CREATE TABLE tbl_enemy (id INTEGER PRIMARY KEY, hp TEXT, drop_maney TEXT, boss_time REAL);
INSERT INTO tbl_enemy VALUES (0, '100', '1', 0), (1, '100', '1', 0), (2, '110', '1', 0), (3, '120', '1', 0), (4, '130', '1', 0), (5, '100', '5', 30), (6, '110', '5', 30), (7, '120', '5', 30), (8, '100', '10', 0);
CREATE TABLE tbl_stage (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, length INTEGER, enemy_id1 INTEGER, enemy_id2 INTEGER, enemy_id3 INTEGER, enemy_id4 INTEGER, enemy_id5 INTEGER, boss_id INTEGER, enemy_strength TEXT, boss_strength TEXT, material_id INTEGER);
INSERT INTO tbl_stage VALUES
(0, '草原1', 'Grassland 1', 10, 0, 1, 2, 3, 4, 5, '500', '500', 0),
(1, '草原2', 'Grassland 2', 10, 0, 1, 2, 3, 4, 6, '500', '500', 1),
(2, '草原3', 'Grassland 3', 10, 0, 1, 2, 3, 4, 7, '500', '500', 2),
(3, '草原4', 'Grassland 4', 10, 0, 1, 2, 3, 4, 5, '500', '500', 3),
(4, '草原5', 'Grassland 5', 10, 0, 1, 2, 3, 4, 6, '500', '500', 4),
(5, '森6', 'Forest 6', 10, 0, 1, 2, 3, 4, 7, '500', '500', 5),
(6, '森7', 'Forest 7', 10, 0, 1, 2, 3, 4, 5, '500', '500', 6),
(7, '森8', 'Forest 8', 10, 0, 1, 2, 3, 4, 6, '500', '500', 7),
(8, '森9', 'Forest 9', 10, 0, 1, 2, 3, 4, 7, '500', '500', 8),
(9, '森10', 'Forest 10', 10, 0, 1, 2, 3, 4, 5, '500', '500', 9),
(10, '砂漠11', 'Desert 11', 10, 0, 1, 2, 3, 4, 6, '500', '500', 10),
(11, '砂漠12', 'Desert 12', 10, 0, 1, 2, 3, 4, 7, '500', '500', 11),
(12, '砂漠13', 'Desert 13', 10, 0, 1, 2, 3, 4, 5, '500', '500', 12),
(13, '砂漠14', 'Desert 14', 10, 0, 1, 2, 3, 4, 6, '500', '500', 13),
(14, '砂漠15', 'Desert 15', 10, 0, 1, 2, 3, 4, 7, '500', '500', 14),
(15, '雪山16', 'Snow Mountain 16', 10, 0, 1, 2, 3, 4, 5, '500', '500', 15),
(16, '雪山17', 'Snow Mountain 17', 10, 0, 1, 2, 3, 4, 6, '500', '500', 16),
(17, '雪山18', 'Snow Mountain 18', 10, 0, 1, 2, 3, 4, 7, '500', '500', 17),
(18, '雪山19', 'Snow Mountain 19', 10, 0, 1, 2, 3, 4, 5, '500', '500', 18),
(19, '雪山20', 'Snow Mountain 20', 10, 0, 1, 2, 3, 4, 6, '500', '500', 19),
(20, '火山21', 'Volcano 21', 10, 0, 1, 2, 3, 4, 7, '500', '500', 0),
(21, '火山22', 'Volcano 22', 10, 0, 1, 2, 3, 4, 5, '500', '500', 1),
(22, '火山23', 'Volcano 23', 10, 0, 1, 2, 3, 4, 6, '500', '500', 2),
(23, '火山24', 'Volcano 24', 10, 0, 1, 2, 3, 4, 7, '500', '500', 3),
(24, '火山25', 'Volcano 25', 10, 0, 1, 2, 3, 4, 5, '500', '500', 4);
CREATE TABLE mst_player_skill (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, level INTEGER, levelup_money_vaule TEXT, levelup_money_vaule_initials TEXT, player_level_unlock INTEGER, revival_time INTEGER, revival_time_max INTEGER);
INSERT INTO mst_player_skill VALUES
(0, '怒りの一撃', 'Rage Strike', 0, '50', '50', 2, 0, 300),
(1, '影の突撃', 'Shadow Rush', 0, '100', '100', 4, 0, 600),
(2, '仲間の激励', 'Cheer Helpers', 0, '150', '150', 6, 0, 900),
(3, '黄金の手', 'Golden Hand', 0, '200', '200', 8, 0, 1200),
(4, '凄撃', 'Fierce Blow', 0, '250', '250', 10, 0, 1500),
(5, '連打', 'Rapid Tap', 0, '300', '300', 12, 0, 1800),
(6, 'リスタート', 'Restart', 0, '350', '350', 15, 0, 0);
CREATE TABLE mst_helper (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, level INTEGER, dps TEXT, dps_initials TEXT, attack_interval REAL, levelup_cost TEXT, levelup_cost_initials TEXT, unlock_level INTEGER);
INSERT INTO mst_helper VALUES
(0, '剣士', 'Swordsman', 0, '5', '5', 1.0, '0', '0', 1),
(1, '弓使い', 'Archer', 0, '20', '20', 1.2, '0', '0', 3),
(2, '魔法使い', 'Wizard', 0, '80', '80', 1.5, '0', '0', 5),
(3, '僧侶', 'Priest', 0, '300', '300', 1.0, '0', '0', 8),
(4, '騎士', 'Knight', 0, '1000', '1000', 1.3, '0', '0', 10),
(5, '忍者', 'Ninja', 0, '4000', '4000', 0.8, '0', '0', 15),
(6, '竜使い', 'Dragoner', 0, '15000', '15000', 1.6, '0', '0', 20),
(7, '錬金術師', 'Alchemist', 0, '60000', '60000', 1.2, '0', '0', 25),
(8, '賢者', 'Sage', 0, '250000', '250000', 1.4, '0', '0', 30),
(9, '勇者の影', 'Hero Shadow', 0, '1000000', '1000000', 1.0, '0', '0', 40);
CREATE TABLE mst_achieve (id INTEGER PRIMARY KEY, level INTEGER);
INSERT INTO mst_achieve VALUES (0, 0), (1, 0), (2, 0), (3, 0), (4, 0), (5, 0), (6, 0), (7, 0);
CREATE TABLE mst_setting (id INTEGER PRIMARY KEY, setting INTEGER);
INSERT INTO mst_setting VALUES (0, 1), (1, 1), (2, 1), (3, 1), (4, 0), (5, 0);
CREATE TABLE mst_material (id INTEGER PRIMARY KEY, name_jp TEXT, name_en TEXT, have_num INTEGER);
INSERT INTO mst_material VALUES
(0, 'にんじん', 'Carrot', 0),
(1, 'たまねぎ', 'Onion', 0),
(2, 'じゃがいも', 'Potato', 0),
(3, 'トマト', 'Tomato', 0),
(4, 'キャベツ', 'Cabbage', 0),
(5, 'きのこ', 'Mushroom', 0),
(6, 'たまご', 'Egg', 0),
(7, 'ミルク', 'Milk', 0),
(8, 'チーズ', 'Cheese', 0),
(9, '小麦粉', 'Flour', 0),
(10, '米', 'Rice', 0),
(11, '肉', 'Meat', 0),
(12, '魚', 'Fish', 0),
(13, 'えび', 'Shrimp', 0),
(14, 'りんご', 'Apple', 0),
(15, 'いちご', 'Strawberry', 0),
(16, 'はちみつ', 'Honey', 0),
(17, '砂糖', 'Sugar', 0),
(18, 'スパイス', 'Spice', 0),
(19, '竜の卵', 'Dragon Egg', 0);
CREATE TABLE mst_cooking (id INTEGER PRIMARY KEY, name_jp TEXT, name_en TEXT, level INTEGER, volume_1 INTEGER, description_jp_1 TEXT, description_en_1 TEXT, material_id_1 INTEGER, material_id_2 INTEGER, material_id_3 INTEGER, material_volume_1 INTEGER, material_volume_2 INTEGER, material_volume_3 INTEGER, wait_time INTEGER, wait_time_max INTEGER);
INSERT INTO mst_cooking VALUES
(0, '剣士のまかない', 'Swordsman Meal', 0, 10, '剣士のDPS上昇', 'Swordsman DPS up', 0, 1, 2, 1, 1, 1, 0, 60),
(1, '弓使いのまかない', 'Archer Meal', 0, 10, '弓使いのDPS上昇', 'Archer DPS up', 1, 2, 3, 1, 1, 1, 0, 60),
(2, '魔法使いのまかない', 'Wizard Meal', 0, 10, '魔法使いのDPS上昇', 'Wizard DPS up', 2, 3, 4, 1, 1, 1, 0, 60),
(3, '僧侶のまかない', 'Priest Meal', 0, 10, '僧侶のDPS上昇', 'Priest DPS up', 3, 4, 5, 1, 1, 1, 0, 60),
(4, '騎士のまかない', 'Knight Meal', 0, 10, '騎士のDPS上昇', 'Knight DPS up', 4, 5, 6, 1, 1, 1, 0, 60),
(5, '忍者のまかない', 'Ninja Meal', 0, 10, '忍者のDPS上昇', 'Ninja DPS up', 5, 6, 7, 1, 1, 1, 0, 120),
(6, '竜使いのまかない', 'Dragoner Meal', 0, 10, '竜使いのDPS上昇', 'Dragoner DPS up', 6, 7, 8, 1, 1, 1, 0, 120),
(7, '錬金術師のまかない', 'Alchemist Meal', 0, 10, '錬金術師のDPS上昇', 'Alchemist DPS up', 7, 8, 9, 1, 1, 1, 0, 120),
(8, '賢者のまかない', 'Sage Meal', 0, 10, '賢者のDPS上昇', 'Sage DPS up', 8, 9, 10, 1, 1, 1, 0, 120),
(9, '勇者の影のまかない', 'Hero Shadow Meal', 0, 10, '勇者の影のDPS上昇', 'Hero Shadow DPS up', 9, 10, 11, 1, 1, 1, 0, 120),
(10, 'ステーキ', 'Steak', 0, 10, 'タップダメージ上昇', 'Tap damage up', 10, 11, 12, 1, 1, 1, 0, 180),
(11, 'カレー', 'Curry', 0, 5, '全ダメージ上昇', 'All damage up', 11, 12, 13, 1, 1, 1, 0, 180),
(12, 'シチュー', 'Stew', 0, 1, 'ヘルパーDPSをタップに', 'Helper DPS to tap', 12, 13, 14, 1, 1, 1, 0, 180),
(13, 'オムライス', 'Omelette Rice', 0, 10, 'コイン獲得量上昇', 'Coin gain up', 13, 14, 15, 1, 1, 1, 0, 180),
(14, 'ピザ', 'Pizza', 0, 20, 'ボスコイン上昇', 'Boss coin up', 14, 15, 16, 1, 1, 1, 0, 180),
(15, 'パンケーキ', 'Pancake', 0, 1, 'レア敵出現率上昇', 'Rare enemy up', 15, 16, 17, 1, 1, 1, 0, 240),
(16, '寿司', 'Sushi', 0, 1, 'クリティカル率上昇', 'Critical rate up', 16, 17, 18, 1, 1, 1, 0, 240),
(17, 'ラーメン', 'Ramen', 0, 20, 'クリティカルダメージ上昇', 'Critical damage up', 17, 18, 19, 1, 1, 1, 0, 240),
(18, 'パイ', 'Pie', 0, 1, '素材ドロップ上昇', 'Material drop up', 18, 19, 0, 1, 1, 1, 0, 240),
(19, 'ケーキ', 'Cake', 0, 5, '料理時間短縮', 'Cooking time down', 19, 0, 1, 1, 1, 1, 0, 240);
